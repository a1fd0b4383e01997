/*
 * Each action takes its command from the request's DI scope, passes it parameters through
 * SetParameters, and only then dispatches it.
 */
using Microsoft.AspNetCore.Mvc;
using Valtatia.FoodBank.Commands.v1;
using Valtatia.FoodBank.Contracts.v1.Request;

namespace Valtatia.FoodBank.Api.Controllers.v1;

[ApiController]
[Route("api/v1")]
public class AccountController : ControllerBase
{
    [HttpPost("login")]
    public async Task<IActionResult> Login(FoodBankLoginRequest loginRequest, [FromServices] LoginCommand loginCommand)
    {
        loginCommand.SetParameters(loginRequest, HttpContext);
        var result = await loginCommand.DispatchAsync();

        // Error is read only on failure, where Fail has set it; its status and message become the
        // response.
        return result.Success ? Ok() : StatusCode((int)result.Error.StatusCode, result.Error.Message);
    }

    [HttpPost("logout")]
    public async Task<IActionResult> LogOut([FromServices] LogOutCommand logOutCommand)
    {
        logOutCommand.SetParameters(HttpContext);
        await logOutCommand.DispatchAsync();

        return Ok();
    }
}
