/*
 * Configures Entity Framework storage for TransportRequestStatus: Id is the key and
 * StatusDescription is required, up to 250 characters. TransportRequestMap references these rows
 * through a required foreign key.
 */
using CaldeTec.Core.Domain.TransportRequests;

namespace CaldeTec.Data.Mapping.TransportRequests
{
    /// <summary>
    /// Yük Talebi Durum Map
    /// </summary>
    public class TransportRequestStatusMap : AppEntityTypeConfiguration<TransportRequestStatus>
    {

        #region Constructors

        /// <summary>
        /// Varsayılan Yapıcı
        /// </summary>
        public TransportRequestStatusMap() : base()
        {
            this.HasKey(x => x.Id);

            //properties
            this.Property(x => x.StatusDescription).IsRequired().HasMaxLength(250);

        }

        #endregion

    }
}
