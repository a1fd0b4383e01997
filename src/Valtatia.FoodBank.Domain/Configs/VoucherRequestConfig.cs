/*
 * Maps VoucherRequest's relationships and audit columns for Entity Framework Core. Client and
 * PickupLocation are many-to-one links, while Assessor, EmergencyReliefVoucher and
 * IndividualReferralCard are one-to-one dependents keyed by their own Id.
 */
using Valtatia.FoodBank.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Valtatia.FoodBank.Domain.Configs
{
    public class VoucherRequestConfig : IEntityTypeConfiguration<VoucherRequest>
    {
        public void Configure(EntityTypeBuilder<VoucherRequest> builder)
        {
            // Every relationship here uses DeleteBehavior.NoAction, so deleting a principal does
            // not cascade to related rows.
            builder.HasOne(x => x.Client)
                .WithMany(x => x.VoucherRequests)
                .IsRequired(true)
                .OnDelete(DeleteBehavior.NoAction);

            builder.HasOne(x => x.Assessor)
                .WithOne(x => x.VoucherRequest)
                .HasForeignKey<Assessor>(x => x.Id)
                .IsRequired(true)
                .OnDelete(DeleteBehavior.NoAction);

            builder.HasOne(x => x.PickupLocation)
                .WithMany(x => x.VoucherRequests)
                .HasForeignKey(x => x.PickupLocationId)
                .OnDelete(DeleteBehavior.NoAction);

            builder.HasOne(x => x.EmergencyReliefVoucher)
                .WithOne(x => x.VoucherRequest)
                .HasForeignKey<EmergencyReliefVoucher>(x => x.Id)
                .IsRequired(true)
                .OnDelete(DeleteBehavior.NoAction);

            builder.HasOne(x => x.IndividualReferralCard)
                .WithOne(x => x.VoucherRequest)
                .HasForeignKey<IndividualReferralCard>(x => x.Id)
                .IsRequired(true)
                .OnDelete(DeleteBehavior.NoAction);

            // Length limits of 100 apply to both audit user fields; only the creation pair is
            // required.
            builder.Property(x => x.CreatedBy).IsRequired(true).HasMaxLength(100);
            builder.Property(x => x.CreatedOn).IsRequired(true);
            builder.Property(x => x.UpdatedBy).HasMaxLength(100);
            builder.Property(x => x.UpdatedOn);
        }
    }
}
