/*
 * An emergency relief voucher attached to one voucher request; months and payment are nullable, so
 * absent values stay null.
 */
namespace Valtatia.FoodBank.Domain;

public class EmergencyReliefVoucher
{
    public int Id { get; set; }
    public int? MonthsValid { get; set; }
    public decimal? AgencyPaymentValue { get; set; }
    public DateTimeOffset CreatedOn { get; set; }
    public string CreatedBy { get; set; }
    public VoucherRequest VoucherRequest { get; set; }
}
