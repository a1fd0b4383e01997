/*
 * Requires a referral card's MonthsValid to be set and above zero; a zero value fails both checks.
 */
using Valtatia.FoodBank.Domain;
using FluentValidation;

namespace Valtatia.FoodBank.Validators;

public class IndividualReferralCardValidator : AbstractValidator<IndividualReferralCard>
{
    public IndividualReferralCardValidator()
    {
        RuleFor(x => x.MonthsValid)
            .NotEmpty()
                .WithMessage("Card validity duration must be set.")
            .GreaterThan(0)
                .WithMessage("Card validity duration must be greater than 0.");
    }
}
