/*
 * Maps transport order attachment rows to the database. Id is the key, Description is capped at
 * 100 characters and TransportOrderAttachmentType is not stored. A required link ties each row
 * back into the owning order's TransportOrderAttachments collection. The other foreign keys point
 * to the vehicle, route, status, document and users, and each of them turns cascade delete off.
 * Deleting one of those rows therefore fails while attachments still refer to it, instead of
 * removing the attachments.
 */
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportOrders
{
    /// <summary>
    /// Represents a TransportOrderAttachment mapping configuration
    /// </summary>
    public partial class TransportOrderAttachmentMap : AppEntityTypeConfiguration<TransportOrderAttachment>
    {
        #region Ctor

        /// <summary>
        /// Developer can write here custom logic for mapping configurations, that will initialized at start-up
        /// </summary>
        public TransportOrderAttachmentMap()
        {
            //Primary Key
            this.HasKey(x => x.Id);

            //Fields
            this.Property(x => x.Description).HasMaxLength(100);

            //Ignored Fields
            this.Ignore(x => x.TransportOrderAttachmentType);

            //Relataioships
            this.HasRequired(x => x.TransportOrder).WithMany(y => y.TransportOrderAttachments).HasForeignKey(x => x.TransportOrderId);

            // Optional, so TransportOrderVehicleId is a nullable key and an attachment can exist
            // with no vehicle. WithMany() with no argument adds no collection on the vehicle side.
            this.HasOptional(x => x.TransportOrderVehicle).WithMany().HasForeignKey(x => x.TransportOrderVehicleId).WillCascadeOnDelete(false);
            
            this.HasRequired(x => x.TransportOrderVehicleRoute).WithMany().HasForeignKey(x => x.TransportOrderVehicleRouteId).WillCascadeOnDelete(false);

            this.HasRequired(x => x.TransportOrderAttachmentStatus).WithMany().HasForeignKey(x => x.TransportOrderAttachmentStatusId).WillCascadeOnDelete(false);

            this.HasRequired(x => x.Document).WithMany().HasForeignKey(x => x.DocumentId).WillCascadeOnDelete(false);

            // Three keys here point at users, so with cascade on, one user delete could reach this
            // table by more than one path.
            this.HasRequired(x => x.User).WithMany().HasForeignKey(x => x.UserId).WillCascadeOnDelete(false);

            this.HasOptional(x => x.DeletedUser).WithMany().HasForeignKey(x => x.DeletedUserId).WillCascadeOnDelete(false);

            this.HasOptional(x => x.ApprovedByUser).WithMany().HasForeignKey(x => x.ApprovedByUserId).WillCascadeOnDelete(false);
        }

        #endregion
    }
}
