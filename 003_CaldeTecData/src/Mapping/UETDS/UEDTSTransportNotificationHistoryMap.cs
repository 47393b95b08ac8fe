/*
 * Maps UETDSTransportNotificationHistory through Entity Framework's fluent API. It caps and
 * requires the sender and receiver columns, and links each row one-way to a notification, its load
 * info, a vehicle material, a status and audit users, with no cascade on any link.
 */
using CaldeTec.Core.Domain.UETDS;
using System.Data.Entity.ModelConfiguration;


namespace CaldeTec.Data.Mapping.UETDS
{
    public class UEDTSTransportNotificationHistoryMap : AppEntityTypeConfiguration<UETDSTransportNotificationHistory>
    {
        public UEDTSTransportNotificationHistoryMap()
        {
            HasKey(x => x.Id);

            // IsRequired gives a NOT NULL column, and HasMaxLength(20) caps its size, so a
            // 21-character tax number does not fit.
            Property(x => x.SenderTaxNumber).IsRequired().HasMaxLength(20);
            Property(x => x.SenderCompanyName).IsRequired().HasMaxLength(2000);
            Property(x => x.ReceiverTaxNumber).IsRequired().HasMaxLength(20);
            Property(x => x.ReceiverCompanyName).IsRequired().HasMaxLength(2000);

            // Calling WithMany() with no argument leaves the notification without a collection of
            // its history rows, so this link can only be followed from the history side.
            HasRequired(x => x.UETDSTransportNotification).WithMany().HasForeignKey(x => x.UETDSTransportNotificationId).WillCascadeOnDelete(false);
            HasRequired(x => x.UETDSTransportNotificationLoadInfo).WithMany().HasForeignKey(x => x.UETDSTransportNotificationLoadInfoId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportOrderVehicleMaterial).WithMany().HasForeignKey(x => x.TransportOrderVehicleMaterialId).WillCascadeOnDelete(false);
            HasRequired(x => x.UETDSTransportNotificationStatus).WithMany().HasForeignKey(x => x.UETDSTransportNotificationStatusId).WillCascadeOnDelete(false);

            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);

        }
    }
}
