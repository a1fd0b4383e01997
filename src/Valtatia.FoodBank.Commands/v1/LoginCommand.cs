/*
 * Checks a username and password against stored users and, on a match, signs in a cookie identity.
 * DispatchAsync asks GetClaimsPrincipal for a principal; null becomes an Unauthorized failure
 * result, otherwise the principal is signed in under the "Cookies" scheme. SetParameters must
 * supply the request and HttpContext first.
 */
using Valtatia.Api.Common.CQRS.Commands;
using Valtatia.Api.Common.ResultObject;
using Valtatia.FoodBank.Contracts.v1.Request;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Net;
using System.Security.Claims;
using System.Threading.Tasks;
using Valtatia.FoodBank.ExternalDomain;

namespace Valtatia.FoodBank.Commands.v1
{
    public class LoginCommand : IDispatchableCommand
    {
        private FoodBankAzureContext foodBankAzureContext;

        private FoodBankLoginRequest _loginRequest;
        private HttpContext _httpContext;

        public LoginCommand(FoodBankAzureContext foodBankAzureContext)
        {
            this.foodBankAzureContext = foodBankAzureContext;
        }

        public void SetParameters(FoodBankLoginRequest loginRequest, HttpContext httpContext)
        {
            _loginRequest = loginRequest;
            _httpContext = httpContext;
        }

        public async Task<CommandResult> DispatchAsync()
        {
            ClaimsPrincipal claimsPrincipal = await GetClaimsPrincipal();

            if (claimsPrincipal == null)
            {
                return CommandResult.Fail(new RequestError("Unauthorised", HttpStatusCode.Unauthorized));
            }

            await _httpContext.SignInAsync("Cookies", claimsPrincipal);

            return CommandResult.Ok();
        }

        /// <summary>
        /// Returns null when no user has that exact UserName, the user has no stored hash, or no
        /// password was sent. Only PasswordVerificationResult.Failed is rejected, so a success that
        /// asks for a rehash still logs in.
        /// </summary>
        public async Task<ClaimsPrincipal> GetClaimsPrincipal()
        {
            var user = await foodBankAzureContext.UserViews.FirstOrDefaultAsync(
                x => x.UserName == _loginRequest.Username);

            if (user?.Password != null && _loginRequest.Password != null
                && new PasswordHasher<UsersView>().VerifyHashedPassword(user, user.Password, _loginRequest.Password) != PasswordVerificationResult.Failed)
            {
                // The Name claim holds the username as typed in the request, and every signed-in
                // user gets the single Role "User". Passing "Cookies" as the authentication type
                // marks the identity as authenticated.
                return new ClaimsPrincipal(new ClaimsIdentity(new List<Claim>
                            {
                                new Claim(ClaimTypes.Name, _loginRequest.Username),
                                new Claim(ClaimTypes.Role, "User"),
                            }, "Cookies"));
            }

            return null;
        }
    }
}
