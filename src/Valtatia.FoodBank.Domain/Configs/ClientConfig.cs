/*
 * Sets the Client column rules: names, address, suburb, postcode and phone are NOT NULL, and every
 * string property has a length cap.
 */
using Valtatia.FoodBank.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Valtatia.FoodBank.Domain.Configs
{
    public class ClientConfig : IEntityTypeConfiguration<Client>
    {
        public void Configure(EntityTypeBuilder<Client> builder)
        {
            // Title (20) and Email (100) are capped but not marked as required.
            builder.Property(x => x.Title).HasMaxLength(20);
            builder.Property(x => x.FirstName).IsRequired(true).HasMaxLength(100);
            builder.Property(x => x.LastName).IsRequired(true).HasMaxLength(100);
            builder.Property(x => x.Address).IsRequired(true).HasMaxLength(200);
            builder.Property(x => x.Suburb).IsRequired(true).HasMaxLength(100);
            builder.Property(x => x.Postcode).IsRequired(true).HasMaxLength(10);
            builder.Property(x => x.Email).HasMaxLength(100);
            builder.Property(x => x.Phone).IsRequired(true).HasMaxLength(20);
        }
    }
}
