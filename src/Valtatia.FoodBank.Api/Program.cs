/*
 * Sets up cookie authentication, both database contexts, and the scoped commands, query and
 * validator. It then creates the FoodBank database and builds a pipeline that turns a
 * ClientException into a 400.
 */
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using Valtatia.Api.Common.Exceptions;
using Valtatia.FoodBank;
using Valtatia.FoodBank.Commands.v1;
using Valtatia.FoodBank.Domain;
using Valtatia.FoodBank.Queries.v1;
using Valtatia.FoodBank.Validators;

var builder = WebApplication.CreateBuilder(args);
var configuration = builder.Configuration;

builder.Services.AddControllers();
builder.Services.AddAuthentication("Cookies")
    .AddCookie("Cookies", options => options.Events.OnRedirectToLogin = context =>
    {
        // Instead of being redirected to a login page, an unauthenticated call gets 401.
        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        return Task.CompletedTask;
    });

builder.Services.AddDbContext<FoodBankContext>(options => options.UseSqlServer(configuration.GetConnectionString("DefaultConnection")));
builder.Services.AddDbContext<FoodBankAzureContext>(options => options.UseSqlServer(configuration.GetConnectionString("FoodBankAzureConnection")));

builder.Services.AddScoped<LoginCommand>();
builder.Services.AddScoped<LogOutCommand>();
builder.Services.AddScoped<CreateVoucherCommand>();
builder.Services.AddScoped<GetVoucherResponseQuery>();
builder.Services.AddScoped<IValidator<VoucherRequest>, VoucherRequestValidator>();

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    // EnsureCreated makes the schema and seed data only if the database is missing; nothing is
    // created for the users context here.
    scope.ServiceProvider.GetRequiredService<FoodBankContext>().Database.EnsureCreated();
}

// Placed before authentication so it wraps every later step; the 400 body lists the property name
// and message of each error.
app.Use(async (context, next) =>
{
    try
    {
        await next();
    }
    catch (ClientException exception)
    {
        context.Response.StatusCode = StatusCodes.Status400BadRequest;
        await context.Response.WriteAsJsonAsync(exception.ValidationResult.Errors.Select(x => new { x.PropertyName, x.ErrorMessage }));
    }
});

app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();

app.Run();
