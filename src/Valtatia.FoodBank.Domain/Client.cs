/*
 * The client entity for a voucher request. The yes/no answers, referral type, year of birth and
 * occupant count are nullable, so an unanswered field stays null rather than false or zero.
 */
using Valtatia.FoodBank.Contracts.v1.DataTypes;

namespace Valtatia.FoodBank.Domain;

public class Client
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public int? YearOfBirth { get; set; }
    public bool? HasAcceptedPaymentTerms { get; set; }
    public bool? HasAcceptedIdentityRequirement { get; set; }
    public bool? HasAgreedToEntryConditions { get; set; }
    public ReferralType? ReferralType { get; set; }
    public int? NumberOfOccupants { get; set; }
    public string Address { get; set; }
    public string Suburb { get; set; }
    public string Postcode { get; set; }
    public string Email { get; set; }
    public string Phone { get; set; }
    public bool? Indigenous { get; set; }
    /// <summary>
    /// One client can have many voucher requests.
    /// </summary>
    public ICollection<VoucherRequest> VoucherRequests { get; set; }
}
