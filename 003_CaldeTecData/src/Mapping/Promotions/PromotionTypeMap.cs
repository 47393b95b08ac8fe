/*
 * Configures the promotion type lookup: a required name of at most 50 characters plus links to the
 * creating and last updating users, neither of which cascades on delete.
 */
using CaldeTec.Core.Domain.Promotions;

namespace CaldeTec.Data.Mapping.Promotions
{
    public partial class PromotionTypeMap : AppEntityTypeConfiguration<PromotionType>
    {
        #region Ctor

        public PromotionTypeMap()
        {
            //Primary key
            HasKey(x => x.Id);

            //Properties
            Property(x => x.Name).IsRequired().HasMaxLength(50);

            HasRequired(x => x.CreadtedByUser)
               .WithMany()
               .HasForeignKey(x => x.CreadtedByUserId)
               .WillCascadeOnDelete(false);

            HasOptional(x => x.LastUpdatedByUser)
               .WithMany()
               .HasForeignKey(x => x.LastUpdatedByUserId)
               .WillCascadeOnDelete(false);
        }

        #endregion
    }
}
