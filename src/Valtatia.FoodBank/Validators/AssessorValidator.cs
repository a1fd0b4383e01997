/*
 * Checks an assessor: a name is required, and an email, when one is given, must look like an email
 * address, so a blank email passes.
 */
using Valtatia.FoodBank.Domain;
using FluentValidation;

namespace Valtatia.FoodBank.Validators;

// Assessor validator
public class AssessorValidator : AbstractValidator<Assessor>
{
    public AssessorValidator()
    {
        RuleFor(x => x.Name)
            .NotEmpty()
            .WithMessage("Name must be provided.");

        RuleFor(x => x.Email)
            .EmailAddress()
            .WithMessage("Please provide a valid email address.")
            .When(x => !string.IsNullOrWhiteSpace(x.Email));
    }
}
