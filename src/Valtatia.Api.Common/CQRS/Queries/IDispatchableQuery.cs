/*
 * A query runs through DispatchAsync; the voucher controller answers a null result with 404.
 */
namespace Valtatia.Api.Common.CQRS.Queries;

public interface IDispatchableQuery<T>
{
    Task<T?> DispatchAsync();
}
