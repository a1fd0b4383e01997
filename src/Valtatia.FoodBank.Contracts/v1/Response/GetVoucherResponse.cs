/*
 * Returns a voucher in the same shape as CreateVoucherRequest, with matching assessor, client,
 * voucher and card sections. The one difference is the pickup location: it comes back as an object
 * with an id and a name, not as a bare nullable id. Nullable members let an absent value read as
 * null instead of a default.
 */
using Valtatia.FoodBank.Contracts.v1.DataTypes;
namespace Valtatia.FoodBank.Contracts.v1.Response;

public class GetVoucherResponse
{
    public GetVoucherRequestAssessor Assessor { get; set; }
    public GetVoucherRequestClient Client { get; set; }
    /// <summary>
    /// Null when there is no location. When the object is present, its Id is a plain int and cannot
    /// be null.
    /// </summary>
    public GetVoucherRequestPickupLocation PickupLocation { get; set; }
    public GetVoucherRequestSingleUseVoucher Voucher { get; set; }
    /// <summary>
    /// Voucher and Card may each be null, as in the create request.
    /// </summary>
    public GetVoucherRequestMultipleUseCard Card { get; set; }
    
    public class GetVoucherRequestAssessor
    {
        public string Name { get; set; }
        public string Email { get; set; }
    }

    public class GetVoucherRequestPickupLocation
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
    

    public class GetVoucherRequestClient
    {
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int? YearOfBirth { get; set; }
        /// <summary>
        /// Null here means no answer, which is distinct from an explicit false.
        /// </summary>
        public bool? HasAcceptedPaymentTerms { get; set; }
        public bool? HasAcceptedIdentityRequirement { get; set; }
        public bool? HasAgreedToEntryConditions { get; set; }
        /// <summary>
        /// Null means no referral status is present, separate from Unknown (0).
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

    public class GetVoucherRequestSingleUseVoucher
    {
        public int? MonthsValid { get; set; }
        /// <summary>
        /// decimal keeps base-10 amounts exact.
        /// </summary>
        public decimal? AgencyPaymentValue { get; set; }
    }
    
    public class GetVoucherRequestMultipleUseCard
    {
        public int? MonthsValid { get; set; }
    }
}
