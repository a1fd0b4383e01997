/*
 * Checks a client record: names, year of birth, address, contact and referral type are required.
 * Email is optional but checked when given, and all three agreement flags must be true.
 */
using Valtatia.FoodBank.Domain;
using FluentValidation;

namespace Valtatia.FoodBank.Validators;

public class ClientValidator : AbstractValidator<Client>
{
    public ClientValidator()
    {
        RuleFor(x => x.FirstName)
            .NotEmpty()
            .WithMessage("First name must be provided.");

        RuleFor(x => x.LastName)
            .NotEmpty()
            .WithMessage("Last name must be provided.");

        RuleFor(x => x.YearOfBirth)
            .NotEmpty()
            .WithMessage("Year of birth must be provided.");

        // The When guard stops .Value being read on a null year; the digit count is taken from the
        // number's text, so 1985 passes while 985 and 19850 fail.
        RuleFor(x => x.YearOfBirth).Must(x =>
            x.Value.ToString().Length == 4)
            .When(x => x.YearOfBirth.HasValue)
            .WithMessage("Year of birth cannot be more than four digits.");

        RuleFor(x => x.Email).EmailAddress()
            .When(x => !string.IsNullOrWhiteSpace(x.Email))
            .WithMessage("Please provide a valid email address.");

        RuleFor(x => x.Address)
            .NotEmpty()
            .WithMessage("Address must be provided.");

        RuleFor(x => x.Suburb)
            .NotEmpty()
            .WithMessage("Suburb must be provided.");

        RuleFor(x => x.Postcode)
            .NotEmpty()
            .WithMessage("Postcode must be provided.");

        RuleFor(x => x.Phone)
            .NotEmpty()
            .WithMessage("Phone number must be provided.");

        // NotEmpty rejects the enum's default value, and IsInEnum rejects numbers that match no
        // defined member.
        RuleFor(x => x.ReferralType)
            .NotEmpty()
            .WithMessage("Client's referral history must be provided.")
            .IsInEnum()
            .WithMessage("Invalid referral history type.");

        // A null flag fails just like false, so the client must have explicitly answered yes.
        RuleFor(x => x.HasAcceptedPaymentTerms).Must(x => x.HasValue && x.Value)
            .WithMessage("The client must agree to payment requirements.");

        RuleFor(x => x.HasAcceptedIdentityRequirement).Must(x => x.HasValue && x.Value)
            .WithMessage("The client must agree to provide proof of identity.");

        RuleFor(x => x.HasAgreedToEntryConditions).Must(x => x.HasValue && x.Value)
            .WithMessage("The client must agree to the FoodBank conditions of entry.");
    }
}
