/*
 * Configures the top of the bonus tree: a bonus is tied to one transport destination and to the
 * user who created it, and its details hang off it through the collection set up in the bonus
 * detail map.
 */
using CaldeTec.Core.Domain.Payments;

namespace CaldeTec.Data.Mapping.Payments
{
    public partial class BonusMap : AppEntityTypeConfiguration<Bonus>
    {
        #region Ctor

        public BonusMap()
        {
            //Primary key
            HasKey(b => b.Id);

            Property(b => b.TransportDestinationId)
                .IsRequired();

            Property(b => b.IsDeleted)
                .IsRequired();

            Property(b => b.CreatedUserId)
                .IsRequired();

            Property(b => b.CreatedOn)
                .IsRequired();

            Property(b => b.UpdatedOn)
                .IsOptional();

            // A required link with no collection back on the destination; deleting a destination
            // that a bonus still uses is refused.
            HasRequired(b => b.TransportDestination)
                .WithMany()
                .HasForeignKey(b => b.TransportDestinationId)
                .WillCascadeOnDelete(false);

            HasRequired(b => b.CreatedUser)
                .WithMany()
                .HasForeignKey(b => b.CreatedUserId)
                .WillCascadeOnDelete(false);
        }
        #endregion
    }
}
