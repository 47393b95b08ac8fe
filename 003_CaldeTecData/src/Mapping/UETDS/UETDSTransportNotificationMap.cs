/*
 * Maps UETDSTransportNotification, the row that the load-info and history mappings point to. It
 * sets column limits for two plate numbers and two driver IDs. It also adds required,
 * non-cascading links to a company, an order, a vehicle, a status and the creating user.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;


namespace CaldeTec.Data.Mapping.UETDS
{
    public class UETDSTransportNotificationMap : AppEntityTypeConfiguration<UETDSTransportNotification>
    {
        public UETDSTransportNotificationMap()
        {
            HasKey(x => x.Id);
            Property(x => x.PlateNumber1).IsRequired().HasMaxLength(50);
            // The second plate and second driver ID are nullable, while the first of each is NOT
            // NULL, so only the first plate and first driver ID must be present.
            Property(x => x.PlateNumber2).IsOptional().HasMaxLength(50);
            Property(x => x.Driver1IDNumber).IsRequired().HasMaxLength(20);
            Property(x => x.Driver2IDNumber).IsOptional().HasMaxLength(20);

            HasRequired(x => x.Company).WithMany().HasForeignKey(x => x.CompanyId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportOrder).WithMany().HasForeignKey(x => x.TransportOrderId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportVehicle).WithMany().HasForeignKey(x => x.TransportVehicleId).WillCascadeOnDelete(false);
            HasRequired(x => x.UETDSTransportNotificationStatus).WithMany().HasForeignKey(x => x.UETDSTransportNotificationStatusId).WillCascadeOnDelete(false);

            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            // The last-updating user is nullable, and with cascade off, deleting that user is
            // blocked while notifications still reference it.
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }
    }
}
