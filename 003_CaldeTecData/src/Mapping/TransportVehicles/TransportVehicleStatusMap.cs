/*
 * Maps vehicle statuses: a required name of at most 100 characters, the user who created the
 * status and an optional last updater.
 */
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleStatusMap : AppEntityTypeConfiguration<TransportVehicleStatus>
    {
        public TransportVehicleStatusMap()
        {
            HasKey(x => x.Id);

            Property(x => x.TransportVehicleStatusName)
                .IsRequired()
                .HasMaxLength(100);

            // Cascade is off for both user links, so a user who created or last edited a status
            // cannot be deleted while that status exists.
            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
