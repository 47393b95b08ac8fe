using System;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Core.Domain.TransportDestinations
{
    /// <summary>
    /// Source of distance figures, referenced by TransportDestinationDistance.DistanceProviderId.
    /// </summary>
    public class TransportDestinationDistanceProvider:BaseEntity
    {
        public string ProviderName { get; set; }
        public string ProviderUrl { get; set; }
        /// <summary>
        /// This entity has no IsDeleted field, so IsActive is the only switch here for taking a
        /// provider out of use while its distance rows keep pointing at it.
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Kaydı Oluşturan Tarih
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Kaydı Oluşturan Kullanıcı Id  
        /// </summary>
        public int CreatedByUserId { get; set; }
        /// <summary>
        /// Kaydı Güncelleyen Tarih
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Kaydı Güncelleyen Kullanıcı Id
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
