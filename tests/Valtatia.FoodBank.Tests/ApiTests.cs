/*
 * Each test gets its own temp folder holding two databases: a users database seeded by hand and a
 * FoodBank database that the app creates at startup. WebApplicationFactory runs Program with both
 * connection strings pointed there. Its client keeps cookies, so a login carries over to later
 * calls in the same test.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Valtatia.FoodBank.Contracts.v1.DataTypes;
using Valtatia.FoodBank.Contracts.v1.Request;
using Valtatia.FoodBank.Contracts.v1.Response;
using Xunit;

namespace Valtatia.FoodBank.Tests;

// Log in, log out, create and read a voucher request through HTTP on the real Program, over SQLite files through the SQL Server stand-in.
public class ApiTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance per test, so every test has a fresh folder and fresh databases,
    /// and the first voucher created in a test gets id 1.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory().FullName;
    private readonly WebApplicationFactory<Program> _factory;
    private readonly HttpClient _client;

    public ApiTests()
    {
        var usersConnection = $"Data Source={Path.Combine(_folder, "users.db")}";
        // The app calls EnsureCreated only on the FoodBank context, so the users table is created
        // here with raw SQL. {0} becomes a parameter holding an Identity hash of 'foodbank' for
        // the user 'volunteer'.
        using (var foodBankAzureContext = new FoodBankAzureContext(usersConnection))
        {
            foodBankAzureContext.Database.ExecuteSqlRaw(
                "CREATE TABLE UsersView (Id INTEGER PRIMARY KEY, UserName TEXT, Password TEXT); " +
                "INSERT INTO UsersView (UserName, Password) VALUES ('volunteer', {0});",
                new PasswordHasher<object>().HashPassword(null, "foodbank"));
        }

        // UseSetting overrides both connection strings in the app's configuration, so the app
        // opens only the files in this test's folder.
        _factory = new WebApplicationFactory<Program>().WithWebHostBuilder(builder => builder
            .UseSetting("ConnectionStrings:DefaultConnection", $"Data Source={Path.Combine(_folder, "foodbank.db")}")
            .UseSetting("ConnectionStrings:FoodBankAzureConnection", usersConnection));
        _client = _factory.CreateClient();
    }

    public void Dispose()
    {
        // The host is stopped first; then the folder and its database files are deleted
        // recursively.
        _factory.Dispose();
        Directory.Delete(_folder, true);
    }

    /// <summary>
    /// Always logs in as the seeded user; only the password varies.
    /// </summary>
    private Task<HttpResponseMessage> LogIn(string password) =>
        _client.PostAsJsonAsync("/api/v1/login", new FoodBankLoginRequest { Username = "volunteer", Password = password });

    private Task<HttpResponseMessage> Create(CreateVoucherRequest createVoucherRequest) =>
        _client.PostAsJsonAsync("/api/v1/vouchers", createVoucherRequest);

    /// <summary>
    /// A request meant to pass validation; pickup location 1 is the active one seeded with the
    /// schema.
    /// </summary>
    private static CreateVoucherRequest VoucherRequest() => new()
    {
        Assessor = new() { Name = "Sam Assessor", Email = "sam@example.org" },
        Client = new()
        {
            FirstName = "Alex", LastName = "Client", YearOfBirth = 1980, ReferralType = ReferralType.HasPreviousReferral,
            HasAcceptedPaymentTerms = true, HasAcceptedIdentityRequirement = true, HasAgreedToEntryConditions = true,
            Address = "1 Main St", Suburb = "Valtatia", Postcode = "3000", Phone = "0400000000", Indigenous = true
        },
        PickupLocationId = 1,
        Voucher = new() { MonthsValid = 3, AgencyPaymentValue = 25 },
        Card = new() { MonthsValid = 6 }
    };

    [Fact]
    public async Task LogInGivesTheCookieAndAWrongPasswordIsUnauthorised()
    {
        var response = await LogIn("foodbank");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // The default cookie name is ".AspNetCore." followed by the scheme name, Cookies.
        Assert.Contains(response.Headers.GetValues("Set-Cookie"), x => x.StartsWith(".AspNetCore.Cookies="));
        Assert.Equal(HttpStatusCode.Unauthorized, (await LogIn("wrong")).StatusCode);
    }

    [Fact]
    public async Task AfterLogOutTheVoucherRoutesAreUnauthorised()
    {
        await LogIn("foodbank");
        // 404 rather than 401: the cookie authenticates the call, and no voucher exists yet.
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync("/api/v1/vouchers/1")).StatusCode);

        Assert.Equal(HttpStatusCode.OK, (await _client.PostAsync("/api/v1/logout", null)).StatusCode);

        // Logout cleared the cookie, so Authorize rejects the call and the login redirect becomes
        // a 401.
        Assert.Equal(HttpStatusCode.Unauthorized, (await _client.GetAsync("/api/v1/vouchers/1")).StatusCode);
    }

    [Fact]
    public async Task CreateGivesTheNewIdAndNoClientIsABadRequest()
    {
        await LogIn("foodbank");

        var response = await Create(VoucherRequest());
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal(1, await response.Content.ReadFromJsonAsync<int>());

        var withoutClient = VoucherRequest();
        withoutClient.Client = null;
        var badRequest = await Create(withoutClient);
        // With no client the request fails validation, and the middleware writes a 400 body that
        // holds each error message.
        Assert.Equal(HttpStatusCode.BadRequest, badRequest.StatusCode);
        Assert.Contains("The referral client must be set.", await badRequest.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task ReadGivesTheCreatedFieldsAndAnUnknownIdIsNotFound()
    {
        await LogIn("foodbank");
        var id = await (await Create(VoucherRequest())).Content.ReadFromJsonAsync<int>();

        var voucher = await _client.GetFromJsonAsync<GetVoucherResponse>($"/api/v1/vouchers/{id}");

        Assert.Equal("sam@example.org", voucher.Assessor.Email);
        Assert.Equal("Alex", voucher.Client.FirstName);
        Assert.Equal(ReferralType.HasPreviousReferral, voucher.Client.ReferralType);
        Assert.True(voucher.Client.Indigenous);
        Assert.Equal(1, voucher.PickupLocation.Id);
        Assert.Equal(25, voucher.Voucher.AgencyPaymentValue);
        Assert.Equal(6, voucher.Card.MonthsValid);
        // An id that was never created gives null from the query, and so a 404.
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync("/api/v1/vouchers/999")).StatusCode);
    }
}
