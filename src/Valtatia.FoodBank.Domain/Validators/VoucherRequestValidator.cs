/*
 * Checks a VoucherRequest, using FluentValidation rules. The assessor and the client must be
 * present and each passes its own validator. At least one of the emergency relief voucher and the
 * referral card must be given, and each one given is validated. The pickup location id must match
 * an active location in the database. Because that location check is asynchronous, the validator
 * has to be run through ValidateAsync.
 */
using Valtatia.FoodBank.Domain;
using FluentValidation;
using Microsoft.EntityFrameworkCore;

namespace Valtatia.FoodBank.Validators;

public class VoucherRequestValidator : AbstractValidator<VoucherRequest>
{
    public VoucherRequestValidator(FoodBankContext foodBankContext)
    {
        RuleFor(x => x.Assessor)
            .NotEmpty()
            .WithMessage("The Assessor must be set.")
            .SetValidator(new AssessorValidator());
        
        RuleFor(x => x.Client)
            .NotEmpty()
            .WithMessage("The referral client must be set.")
            .SetValidator(new ClientValidator());

        RuleFor(x => x)
            .Custom((voucher, context) =>
            {
                // When both are missing, a failure is recorded against each property, so both
                // fields show a message.
                if (voucher.EmergencyReliefVoucher == null && voucher.IndividualReferralCard == null)
                {
                    context.AddFailure("EmergencyReliefVoucher",
                        "Must select either an emergency relief voucher and/or a multiple use card.");
                    context.AddFailure("IndividualReferralCard",
                        "Must select either an multiple use card and/or an emergency relief voucher.");
                }
            });
        
        RuleFor(x => x.PickupLocationId)
            .MustAsync(async (locationId, _) =>
            {
                // An id that exists but belongs to an inactive location fails in the same way as
                // an unknown id.
                var result = await foodBankContext.PickupLocations.FirstOrDefaultAsync(x => x.Id == locationId && x.Active);
                return result != null;
            })
            .WithMessage("Invalid pickup location.");

        // The When guard skips the nested validator for a missing voucher; the case where both are
        // missing is already reported by the custom rule above.
        RuleFor(x => x.EmergencyReliefVoucher)
            .SetValidator(new EmergencyReliefVoucherValidator())
            .When(x => x.EmergencyReliefVoucher != null);

        RuleFor(x => x.IndividualReferralCard)
            .SetValidator(new IndividualReferralCardValidator())
            .When(x => x.IndividualReferralCard != null);
    }
}
