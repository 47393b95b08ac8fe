/*
 * Configures how Entity Framework stores a bonus amount: it belongs to exactly one bonus detail
 * and may be narrowed to a material product group, city and town, with links to the users who
 * created and last updated it.
 */
using CaldeTec.Core.Domain.Payments;

namespace CaldeTec.Data.Mapping.Payments
{
    public partial class BonusAmountMap : AppEntityTypeConfiguration<BonusAmount>
    {
        #region Ctor

        public BonusAmountMap()
        {
            //Primary key
            HasKey(ba => ba.Id);

            // The required link makes BonusDetailId non-null; with cascade off, deleting a bonus
            // detail that still has amounts is refused rather than removing them.
            HasRequired(ba => ba.BonusDetail)
                .WithMany(bd => bd.BonusAmounts)
                .HasForeignKey(ba => ba.BonusDetailId)
                .WillCascadeOnDelete(false);

            HasOptional(ba => ba.MaterialProductGroup)
                .WithMany()
                .HasForeignKey(ba => ba.MaterialProductGroupId)
                .WillCascadeOnDelete(false);

            HasOptional(ba => ba.City)
                .WithMany()
                .HasForeignKey(ba => ba.CityId)
                .WillCascadeOnDelete(false);

            HasOptional(ba => ba.Town)
             .WithMany()
             .HasForeignKey(ba => ba.TownId)
             .WillCascadeOnDelete(false);

            HasRequired(ba => ba.CreatedUser)
                .WithMany()
                .HasForeignKey(ba => ba.CreatedUserId)
                .WillCascadeOnDelete(false);

            HasOptional(ba => ba.LastUpdatedByUser)
               .WithMany()
               .HasForeignKey(ba => ba.LastUpdatedByUserId)
               .WillCascadeOnDelete(false);
        }
        #endregion
    }
}
