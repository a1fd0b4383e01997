/*
 * A pickup location; the voucher validator accepts only active ones.
 */
namespace Valtatia.FoodBank.Domain;

public class PickupLocation
{
    public int Id { get; set; }
    public string Name { get; set; }
    public bool Active { get; set; }
    public ICollection<VoucherRequest> VoucherRequests { get; set; }
}
