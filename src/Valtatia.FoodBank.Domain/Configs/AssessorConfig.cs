/*
 * Maps Assessor columns: Name is NOT NULL and up to 100 characters, and Email is capped at 100.
 */
using Valtatia.FoodBank.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Valtatia.FoodBank.Domain.Configs
{
    public class AssessorConfig : IEntityTypeConfiguration<Assessor>
    {
        public void Configure(EntityTypeBuilder<Assessor> builder)
        {
            builder.Property(x => x.Name).IsRequired(true).HasMaxLength(100);
            builder.Property(x => x.Email).HasMaxLength(100);
        }
    }
}
