using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportRequests
{
    /// <summary>
    /// Filter a company saves to watch transport requests. Each nullable criterion (owner company,
    /// country, city, town, vehicle type) is left null when it is not part of the filter.
    /// </summary>
    public class TransportRequestWatchList : BaseEntity
    {
        /// <summary>
        /// Hangi firmaya tanımlı
        /// </summary>
        public int CompanyId { get; set; }
        /// <summary>
        /// Taşıma talebini oluşturan firmanın Id'si
        /// </summary>
        public int? TransportRequestOwnerCompanyId { get; set; }
        /// <summary>
        /// Ülke bilgisi Id'si
        /// </summary>
        public int? LoadingCountryId { get; set; }
        /// <summary>
        /// Şehir Bilgisi Id'si
        /// </summary>
        public int? LoadingCityId { get; set; }
        /// <summary>
        /// İlçe bilgisinin Id'si
        /// </summary>
        public int? LoadingTownId { get; set; }
        /// <summary>
        /// Taşıma aracı tipinin Id'si
        /// </summary>
        public int? TransportVehicleTypeId { get; set; }
        /// <summary>
        /// Tanımlanan kriterlerin ekleme yapan firma personelinin Id'si
        /// </summary>
        public int AddedByUserId { get; set; }
        /// <summary>
        /// Aktif - Pasif durumu
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Silinmiş olma durumu
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Son güncelleme tarihi
        /// </summary>
        public DateTime? RecordUpdateDate { get; set; }


        /// <summary>
        /// Hangi firmaya tanımlı
        /// </summary>
        public virtual Company Company { get; set; }
        /// <summary>
        /// Taşıma talebini oluşturan firmanın
        /// </summary>
        public virtual Company TransportRequestOwnerCompany { get; set; }
        /// <summary>
        /// Ülke bilgisi
        /// </summary>
        public virtual Country LoadingCountry { get; set; }
        /// <summary>
        /// Şehir Bilgisi
        /// </summary>
        public virtual City LoadingCity { get; set; }
        /// <summary>
        /// İlçe bilgisi
        /// </summary>
        public virtual Town LoadingTown { get; set; }
        /// <summary>
        /// Taşıma aracı tipi
        /// </summary>
        public virtual TransportVehicleType TransportVehicleType { get; set; }
        /// <summary>
        /// Ekleme yapan firma personeli
        /// </summary>
        public virtual User AddedByUser { get; set; }
    }
}
