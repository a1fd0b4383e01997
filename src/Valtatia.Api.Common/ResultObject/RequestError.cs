/*
 * An error message plus an HTTP status, both fixed at construction; the controllers cast the
 * status to int for the response.
 */
using System.Net;

namespace Valtatia.Api.Common.ResultObject;

public class RequestError
{
    public RequestError(string message, HttpStatusCode statusCode)
    {
        Message = message;
        StatusCode = statusCode;
    }

    public string Message { get; }
    public HttpStatusCode StatusCode { get; }
}
