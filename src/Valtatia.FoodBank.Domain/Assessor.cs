/*
 * An assessor entity; each one links to a single VoucherRequest.
 */
namespace Valtatia.FoodBank.Domain;

public class Assessor
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Email { get; set; }
    public VoucherRequest VoucherRequest { get; set; }
}
