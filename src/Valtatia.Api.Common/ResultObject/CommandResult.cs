/*
 * The outcome of a command, which only the three factories can set. Ok sets Success and, if given,
 * the new Id; Fail leaves Success false and sets only Error.
 */
namespace Valtatia.Api.Common.ResultObject;

public class CommandResult
{
    public bool Success { get; private set; }
    public int? Id { get; private set; }
    public RequestError? Error { get; private set; }

    public static CommandResult Ok() => new() { Success = true };

    public static CommandResult Ok(int id) => new() { Success = true, Id = id };

    public static CommandResult Fail(RequestError error) => new() { Error = error };
}
