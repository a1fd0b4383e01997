/*
 * Voucher endpoints, both behind cookie authentication through the class-level Authorize. POST
 * creates a voucher through a scoped command and answers with the new id. GET runs a query and
 * answers 404 when the query yields null.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Valtatia.FoodBank.Commands.v1;
using Valtatia.FoodBank.Contracts.v1.Request;
using Valtatia.FoodBank.Queries.v1;

namespace Valtatia.FoodBank.Api.Controllers.v1;

[ApiController]
[Authorize]
[Route("api/v1/vouchers")]
public class VouchersController : ControllerBase
{
    [HttpPost]
    public async Task<IActionResult> Create(CreateVoucherRequest createVoucherRequest, [FromServices] CreateVoucherCommand createVoucherCommand)
    {
        createVoucherCommand.SetParameters(createVoucherRequest);
        var result = await createVoucherCommand.DispatchAsync();

        // The id goes back as the JSON body; the tests read 1 for the first voucher in a fresh
        // database.
        return result.Success ? Ok(result.Id) : StatusCode((int)result.Error.StatusCode, result.Error.Message);
    }

    [HttpGet("{id}")]
    public async Task<IActionResult> Get(int id, [FromServices] GetVoucherResponseQuery getVoucherResponseQuery)
    {
        getVoucherResponseQuery.SetParameters(id);
        var response = await getVoucherResponseQuery.DispatchAsync();

        return response is null ? NotFound() : Ok(response);
    }
}
