using Valtatia.FoodBank.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Valtatia.FoodBank.Domain.Configs
{
    public class PickupLocationConfig : IEntityTypeConfiguration<PickupLocation>
    {
        public void Configure(EntityTypeBuilder<PickupLocation> builder)
        {
            // Name is required, up to 100 characters. EnsureCreated in Program writes the seed
            // row, so a fresh database has location 1.
            builder.Property(x => x.Name).IsRequired(true).HasMaxLength(100);

            // Creating a voucher request needs an active pickup location, and nothing else makes them.
            builder.HasData(new PickupLocation { Id = 1, Name = "Valtatia FoodBank", Active = true });
        }
    }
}
