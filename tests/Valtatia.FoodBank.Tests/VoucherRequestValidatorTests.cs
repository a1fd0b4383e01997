/*
 * Runs VoucherRequestValidator directly against a throwaway SQLite FoodBank database. Each test
 * starts from a known-valid request, breaks one thing through ErrorsOf, and checks the messages
 * that come back.
 */
using Valtatia.FoodBank.Contracts.v1.DataTypes;
using Valtatia.FoodBank.Domain;
using Valtatia.FoodBank.Validators;
using Xunit;

namespace Valtatia.FoodBank.Tests;

public class VoucherRequestValidatorTests : IDisposable
{
    /// <summary>
    /// A new file name per test instance keeps the tests from sharing a database.
    /// </summary>
    private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}.db");
    private readonly VoucherRequestValidator _validator;

    public VoucherRequestValidatorTests()
    {
        // Pooling=False leaves no pooled connection holding the file open, so Dispose can delete
        // it.
        var foodBankContext = new FoodBankContext($"Data Source={_databasePath};Pooling=False");
        foodBankContext.Database.EnsureCreated();
        // EnsureCreated seeds active location 1; adding this inactive location 2 lets the tests
        // reach the inactive case.
        foodBankContext.PickupLocations.Add(new PickupLocation { Id = 2, Name = "Closed", Active = false });
        foodBankContext.SaveChanges();
        _validator = new VoucherRequestValidator(foodBankContext);
    }

    public void Dispose() => File.Delete(_databasePath);

    /// <summary>
    /// Built from domain entities, not the HTTP contract; ValidVoucherRequestPasses shows it yields
    /// no errors.
    /// </summary>
    private static VoucherRequest ValidVoucherRequest() => new()
    {
        Assessor = new Assessor { Name = "Sam Assessor", Email = "sam@example.org" },
        Client = new Client
        {
            FirstName = "Alex", LastName = "Client", YearOfBirth = 1980, ReferralType = ReferralType.NoPreviousReferral,
            HasAcceptedPaymentTerms = true, HasAcceptedIdentityRequirement = true, HasAgreedToEntryConditions = true,
            Address = "1 Main St", Suburb = "Valtatia", Postcode = "3000", Phone = "0400000000", Email = "alex@example.org"
        },
        EmergencyReliefVoucher = new EmergencyReliefVoucher { MonthsValid = 3, AgencyPaymentValue = 25 },
        IndividualReferralCard = new IndividualReferralCard { MonthsValid = 6 },
        PickupLocationId = 1
    };

    /// <summary>
    /// Builds a fresh valid request on each call so that changes never leak between cases, and
    /// returns only the error messages.
    /// </summary>
    private async Task<List<string>> ErrorsOf(Action<VoucherRequest> change)
    {
        var voucherRequest = ValidVoucherRequest();
        change(voucherRequest);
        return (await _validator.ValidateAsync(voucherRequest)).Errors.Select(x => x.ErrorMessage).ToList();
    }

    [Fact]
    public async Task ValidVoucherRequestPasses()
    {
        Assert.Empty(await ErrorsOf(_ => { }));
    }

    /// <summary>
    /// Each case breaks one field: 19800 has five digits, 0 fails the greater-than-0 rules, 99
    /// names no location, and 2 names the inactive one.
    /// </summary>
    public static TheoryData<Action<VoucherRequest>, string> BadValues => new()
    {
        { x => x.Client.YearOfBirth = 19800, "Year of birth cannot be more than four digits." },
        { x => x.Client.HasAgreedToEntryConditions = false, "The client must agree to the FoodBank conditions of entry." },
        { x => x.Client.ReferralType = null, "Client's referral history must be provided." },
        { x => x.Client.ReferralType = (ReferralType)7, "Invalid referral history type." },
        { x => x.Assessor.Email = "not-an-email", "Please provide a valid email address." },
        { x => x.EmergencyReliefVoucher.MonthsValid = 0, "Voucher validity duration must be greater than 0." },
        { x => x.EmergencyReliefVoucher.AgencyPaymentValue = 0, "Agency payment must be greater than 0." },
        { x => x.IndividualReferralCard.MonthsValid = 0, "Card validity duration must be greater than 0." },
        { x => x.PickupLocationId = 99, "Invalid pickup location." },
        { x => x.PickupLocationId = 2, "Invalid pickup location." },
    };

    [Theory]
    [MemberData(nameof(BadValues))]
    public async Task EachRuleFailsWithItsOwnMessage(Action<VoucherRequest> change, string message)
    {
        // Uses Contains rather than Equal, so other messages produced by the same change don't
        // fail the case.
        Assert.Contains(message, await ErrorsOf(change));
    }

    [Fact]
    public async Task NeitherVoucherNorCardGivesBothFailures()
    {
        var errors = await ErrorsOf(x => { x.EmergencyReliefVoucher = null; x.IndividualReferralCard = null; });

        // Equal on the whole list: exactly these two messages, in this order, with nothing added
        // by the other rules.
        Assert.Equal(new[]
        {
            "Must select either an emergency relief voucher and/or a multiple use card.",
            "Must select either an multiple use card and/or an emergency relief voucher."
        }, errors);
    }
}
