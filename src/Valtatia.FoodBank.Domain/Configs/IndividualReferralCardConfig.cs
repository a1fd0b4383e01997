/*
 * Maps IndividualReferralCard columns: CreatedBy is required and capped at 100 characters, and
 * CreatedOn is required; MonthsValid keeps its default mapping.
 */
using Valtatia.FoodBank.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Valtatia.FoodBank.Domain.Configs
{
    public class IndividualReferralCardConfig : IEntityTypeConfiguration<IndividualReferralCard>
    {
        public void Configure(EntityTypeBuilder<IndividualReferralCard> builder)
        {
            builder.Property(x => x.CreatedBy).IsRequired(true).HasMaxLength(100);
            builder.Property(x => x.CreatedOn).IsRequired(true);
        }
    }
}
