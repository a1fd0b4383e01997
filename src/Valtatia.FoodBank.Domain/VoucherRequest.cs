/*
 * One voucher request, linking the assessor, client, voucher, card and pickup location. The
 * nullable PickupLocationId is the pickup location's foreign key. It also holds created and
 * updated audit fields.
 */
namespace Valtatia.FoodBank.Domain;

public class VoucherRequest
{
    public int Id { get; set; }
    public Assessor Assessor { get; set; }
    public Client Client { get; set; }
    public EmergencyReliefVoucher EmergencyReliefVoucher { get; set; }
    public IndividualReferralCard IndividualReferralCard { get; set; }
    public int? PickupLocationId { get; set; }
    public PickupLocation PickupLocation { get; set; }
    public DateTimeOffset CreatedOn { get; set; }
    public string CreatedBy { get; set; }
    public DateTimeOffset? UpdatedOn { get; set; }
    public string UpdatedBy { get; set; }
}
