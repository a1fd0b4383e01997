/*
 * A command runs through DispatchAsync and reports its outcome as a CommandResult.
 */
using Valtatia.Api.Common.ResultObject;

namespace Valtatia.Api.Common.CQRS.Commands;

public interface IDispatchableCommand
{
    Task<CommandResult> DispatchAsync();
}
