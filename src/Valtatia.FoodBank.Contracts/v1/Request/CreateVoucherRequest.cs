/*
 * Carries the input for creating a voucher: an assessor, a client, an optional pickup location id,
 * a single-use voucher section and a multiple-use card section. Almost every scalar is nullable,
 * so a field the caller leaves out arrives as null rather than a default such as 0 or false.
 */
using Valtatia.FoodBank.Contracts.v1.DataTypes;
namespace Valtatia.FoodBank.Contracts.v1.Request;

public class CreateVoucherRequest
{
    public CreateVoucherRequestAssessor Assessor { get; set; }
    public CreateVoucherRequestClient Client { get; set; }
    /// <summary>
    /// Only the id is sent here; GetVoucherResponse returns the location as an object with its id
    /// and name.
    /// </summary>
    public int? PickupLocationId { get; set; }
    /// <summary>
    /// Voucher and Card are separate optional objects, and nothing in this class requires exactly
    /// one of them.
    /// </summary>
    public CreateVoucherRequestSingleUseVoucher Voucher { get; set; }
    public CreateVoucherRequestMultipleUseCard Card { get; set; }
    
    public class CreateVoucherRequestAssessor
    {
        public string Name { get; set; }
        public string Email { get; set; }
    }
    
    public class CreateVoucherRequestClient
    {
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int? YearOfBirth { get; set; }
        /// <summary>
        /// These flags have three states: null means not given, which is kept apart from an
        /// explicit false.
        /// </summary>
        public bool? HasAcceptedPaymentTerms { get; set; }
        public bool? HasAcceptedIdentityRequirement { get; set; }
        public bool? HasAgreedToEntryConditions { get; set; }
        /// <summary>
        /// Nullable, so a missing value (null) stays distinct from ReferralType.Unknown (0), the
        /// value a non-nullable enum would hold when unset.
        /// </summary>
        public ReferralType? ReferralType { get; set; }
        public int? NumberOfOccupants { get; set; }
        public string Address { get; set; }
        public string Suburb { get; set; }
        public string Postcode { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public bool? Indigenous { get; set; }
    }

    public class CreateVoucherRequestSingleUseVoucher
    {
        public int? MonthsValid { get; set; }
        /// <summary>
        /// decimal holds base-10 amounts such as 12.50 exactly, unlike double.
        /// </summary>
        public decimal? AgencyPaymentValue { get; set; }
    }
    
    public class CreateVoucherRequestMultipleUseCard
    {
        public int? MonthsValid { get; set; }
    }
}
