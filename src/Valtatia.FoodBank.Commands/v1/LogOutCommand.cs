/*
 * Signs the current user out of the "Cookies" authentication scheme, using the HttpContext passed
 * to SetParameters.
 */
using Valtatia.Api.Common.CQRS.Commands;
using Valtatia.Api.Common.ResultObject;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using System.Threading.Tasks;

namespace Valtatia.FoodBank.Commands.v1
{
    public class LogOutCommand : IDispatchableCommand
    {
        private HttpContext _httpContext;
        public void SetParameters(HttpContext httpContext)
        {
            _httpContext = httpContext;
        }
        public async Task<CommandResult> DispatchAsync()
        {
            // Uses the same scheme name that LoginCommand signs in with, so the cookie it issued
            // is the one cleared.
            await _httpContext.SignOutAsync("Cookies");

            return CommandResult.Ok();
        }
    }
}
