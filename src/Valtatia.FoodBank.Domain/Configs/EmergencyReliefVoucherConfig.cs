/*
 * Maps EmergencyReliefVoucher columns: the payment value keeps 18 digits with 2 after the point,
 * and CreatedBy (capped at 100) and CreatedOn are required.
 */
using Valtatia.FoodBank.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Valtatia.FoodBank.Domain.Configs
{
    public class EmergencyReliefVoucherConfig : IEntityTypeConfiguration<EmergencyReliefVoucher>
    {
        public void Configure(EntityTypeBuilder<EmergencyReliefVoucher> builder)
        {
            builder.Property(x => x.AgencyPaymentValue).HasPrecision(18, 2);
            builder.Property(x => x.CreatedBy).IsRequired(true).HasMaxLength(100);
            builder.Property(x => x.CreatedOn).IsRequired(true);
        }
    }
}
