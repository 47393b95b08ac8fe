/*
 * Configures Entity Framework storage for TransportStatus: Id is the key, and
 * TransportStatusDescription is a non-null column of at most 250 characters.
 */
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Data.Mapping.Transport
{
    public class TransportStatusMap : AppEntityTypeConfiguration<TransportStatus>
    {
        /// <summary>
        /// Varsayılan Yapıcı
        /// </summary>
        public TransportStatusMap() : base()
        {
            this.HasKey(t => t.Id);

            //Properties
            this.Property(t => t.TransportStatusDescription).IsRequired().HasMaxLength(250);
        }
    }
}
