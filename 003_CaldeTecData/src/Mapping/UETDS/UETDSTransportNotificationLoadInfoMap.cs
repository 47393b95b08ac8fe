/*
 * Maps UETDSTransportNotificationLoadInfo with the same sender and receiver column limits as the
 * history mapping. Each row gets required links to a notification, an order vehicle material, a
 * request destination material and a status, plus audit users, and no relationship cascades on
 * delete.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Domain.Users;


namespace CaldeTec.Data.Mapping.UETDS
{
    public class UETDSTransportNotificationLoadInfoMap : AppEntityTypeConfiguration<UETDSTransportNotificationLoadInfo>
    {
        public UETDSTransportNotificationLoadInfoMap()
        {
            HasKey(x => x.Id);
            // Tax numbers are capped at 20 characters and company names at 2000, and all four
            // columns are NOT NULL.
            Property(x => x.SenderTaxNumber).IsRequired().HasMaxLength(20);
            Property(x => x.SenderCompanyName).IsRequired().HasMaxLength(2000);
            Property(x => x.ReceiverTaxNumber).IsRequired().HasMaxLength(20);
            Property(x => x.ReceiverCompanyName).IsRequired().HasMaxLength(2000);

            // With cascade off, a notification cannot be deleted while load-info rows still
            // reference it, so those dependents must be removed first.
            HasRequired(x => x.UETDSTransportNotification).WithMany().HasForeignKey(x => x.UETDSTransportNotificationId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportOrderVehicleMaterial).WithMany().HasForeignKey(x => x.TransportOrderVehicleMaterialId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportRequestDestinationMaterial).WithMany().HasForeignKey(x => x.TransportRequestDestinationMaterialId).WillCascadeOnDelete(false);
            HasRequired(x => x.UETDSTransportNotificationStatus).WithMany().HasForeignKey(x => x.UETDSTransportNotificationStatusId).WillCascadeOnDelete(false);

            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);

        }
    }
}
