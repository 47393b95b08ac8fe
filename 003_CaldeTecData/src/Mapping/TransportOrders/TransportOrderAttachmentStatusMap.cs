using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportOrders
{
    /// <summary>
    /// Represents a TransportOrderAttachmentStatus mapping configuration
    /// </summary>
    public partial class TransportOrderAttachmentStatusMap : AppEntityTypeConfiguration<TransportOrderAttachmentStatus>
    {
        #region Ctor

        /// <summary>
        /// Developer can write here custom logic for mapping configurations, that will initialized at start-up
        /// </summary>
        public TransportOrderAttachmentStatusMap()
        {
            //Primary Key
            this.HasKey(x => x.Id);

            //Fields
            this.Property(x => x.StatusDescription).IsRequired().HasMaxLength(250);

            //Relationship
            this.HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);

            // Optional, so a status that was never edited keeps this null; only the creator is
            // required.
            this.HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }

        #endregion
    }
}
