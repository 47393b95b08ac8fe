using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    /// <summary>
    /// Taşıma Aracı Durumu entity'si
    /// </summary>
    public class TransportVehicleStatus : BaseEntity
    {
        /// <summary>
        /// Taşıma Aracı Durumu adı
        /// </summary>
        public string TransportVehicleStatusName { get; set; }
        /// <summary>
        /// Aktif olduğu durum için true
        /// </summary>
        public bool IsWorking { get; set; }
        /// <summary>
        /// Silindi mi
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Kaydedilme tarihi
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Güncellenme tarihi
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Güncelleyen Kullanıcı Id
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }
        /// <summary>
        /// Oluşturan Kullanıcı Id
        /// </summary>
        public int CreatedByUserId { get; set; }

        /// <summary>
        /// Oluşturan Kullanıcı
        /// </summary>
        public virtual User CreatedByUser { get; set; }
        /// <summary>
        /// Güncelleyen Kullanıcı
        /// </summary>
        public virtual User LastUpdatedByUser { get; set; }

        /// <summary>
        /// CreatedOn has no default here, so a new instance holds DateTime.MinValue until the
        /// caller sets it.
        /// </summary>
        public TransportVehicleStatus()
        {
        }
    }
}
