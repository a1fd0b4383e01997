/*
 * Requires a voucher to have a positive validity in months and a positive agency payment; a zero
 * value fails both the NotEmpty and GreaterThan checks.
 */
using Valtatia.FoodBank.Domain;
using FluentValidation;

namespace Valtatia.FoodBank.Validators;

public class EmergencyReliefVoucherValidator : AbstractValidator<EmergencyReliefVoucher>
{
    public EmergencyReliefVoucherValidator()
    {
        RuleFor(x => x.MonthsValid)
            .NotEmpty()
                .WithMessage("Voucher validity duration must be set.")
            .GreaterThan(0)
                .WithMessage("Voucher validity duration must be greater than 0.");

        // Only GreaterThan has a custom message here; NotEmpty reports FluentValidation's default
        // text.
        RuleFor(x => x.AgencyPaymentValue)
            .NotEmpty()
            .GreaterThan(0)
                .WithMessage("Agency payment must be greater than 0.");
    }
}
