/*
 * Configures Entity Framework storage for TransportType: an Id key, a required name up to 200
 * characters, a required UetdsCode up to 20, and two required one-way user links.
 */
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Data.Mapping.Transport
{
    public class TransportTypeMap : AppEntityTypeConfiguration<TransportType>
    {
        /// <summary>
        /// Varsayılan Yapıcı
        /// </summary>
        public TransportTypeMap() : base()
        {
            this.HasKey(t => t.Id);

            //properties
            this.Property(t => t.TransportTypeName).IsRequired().HasMaxLength(200);
            this.Property(t => t.UetdsCode).IsRequired().HasMaxLength(20);

            //relationships
            this.HasRequired(t => t.CreatedByUser).WithMany().HasForeignKey(t => t.CreatedByUserId).WillCascadeOnDelete(false);
            // This link is required even on insert, so a new row needs a last-updater id as well
            // as a creator id.
            this.HasRequired(t => t.LastUpdatedByUser).WithMany().HasForeignKey(t => t.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }
    }
}
