using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportVehicles
{
    /// <summary>
    /// Taşıma araçları ücret entity'si
    /// </summary>
    public class TransportVehicleWage : BaseEntity
    {
        /// <summary>
        /// Bölge Id
        /// </summary>
        public int? RegionId { get; set; }
        /// <summary>
        /// Taşıma Aracı Tipi Id
        /// </summary>
        public int? TransportVehicleTypeId { get; set; }
        /// <summary>
        /// Taşıma Aracı Kategori Id
        /// </summary>
        public int? TransportVehicleCategoryId { get; set; }
        /// <summary>
        /// Taşıma Aracı Id
        /// </summary>
        public int? TransportVehicleId { get; set; }
        /// <summary>
        /// Ücret
        /// </summary>
        public decimal Wage { get; set; }
        /// <summary>
        /// Geçerli tarih
        /// </summary>
        public DateTime EffectiveDate { get; set; }
        /// <summary>
        /// Kayıt Tarihi
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Güncelleme Tarihi
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        /// <summary>
        /// Kaydeden Kullanıcı Id
        /// </summary>
        public int AddedByUserId { get; set; }
        /// <summary>
        /// Güncelleyen Kullanıcı Id
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }
        /// <summary>
        /// Silinmiş mi
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Bölge (EF)
        /// </summary>
        public virtual Region Region { get; set; }
        /// <summary>
        /// Taşıma Aracı (EF)
        /// </summary>
        public virtual TransportVehicle TransportVehicle { get; set; }
        /// <summary>
        /// Taşıma Aracı Tipi (EF)
        /// </summary>
        public virtual TransportVehicleType TransportVehicleType { get; set; }
        /// <summary>
        /// Taşıma Aracı Kategori (EF)
        /// </summary>
        public virtual TransportVehicleCategory TransportVehicleCategory { get; set; }
        /// <summary>
        /// Kaydeden Kullanıcı (EF)
        /// </summary>
        public virtual User AddedByUser { get; set; }
        /// <summary>
        /// Güncelleyen Kullanıcı (EF)
        /// </summary>
        public virtual User LastUpdatedByUser { get; set; }

        /// <summary>
        /// A new instance leaves every nullable scope key null and Wage at 0.
        /// </summary>
        public TransportVehicleWage()
        {
        }
    }
}
