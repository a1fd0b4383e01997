/*
 * An exception that carries a FluentValidation result. Only the factory builds one, and Program's
 * middleware sends its errors back as a 400.
 */
using FluentValidation.Results;

namespace Valtatia.Api.Common.Exceptions;

public class ClientException : Exception
{
    private ClientException(ValidationResult validationResult) : base("The request is not valid.")
    {
        ValidationResult = validationResult;
    }

    public ValidationResult ValidationResult { get; }

    public static ClientException CreateWithValidationResult(ValidationResult validationResult) => new(validationResult);
}
