using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportDestinations
{
    /// <summary>
    /// Category of a destination. IsWarehouse, IsStore and IsRoute are independent booleans, so a
    /// type can have several of them set or none. Code that branches on them has to decide which
    /// one takes precedence.
    /// </summary>
    public class TransportDestinationType:BaseEntity
    {
        /// <summary>
        /// Destination Tipi İsmi
        /// </summary>
        public string DestinationTypeName { get; set; }
        /// <summary>
        /// Depo mu ?
        /// </summary>
        public bool IsWarehouse { get; set; }
        /// <summary>
        /// Mağaza mı ?
        /// </summary>
        public bool IsStore { get; set; }
        /// <summary>
        /// Güzergah mı ?
        /// </summary>
        public bool IsRoute { get; set; }
        /// <summary>
        /// Silindi Alanı
        /// </summary>
        public bool IsDeleted { get; set; }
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
        /// <summary>
        /// Only the creating and updating users are linked here; the ids above hold the same
        /// values.
        /// </summary>
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
