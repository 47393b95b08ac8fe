using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.TransportDestinations
{
    /// <summary>
    /// Yükleme ve Boşaltma Yerlerinin Bulunduğu Tablo Sınıfı
    /// </summary>
    public class TransportDestination:BaseEntity
    {
        /// <summary>
        /// Firma Id
        /// </summary>
        public int CompanyId { get; set; }
        /// <summary>
        /// Müşteri Id
        /// </summary>
        public int CustomerId { get; set; }
        /// <summary>
        /// Konum Adı
        /// </summary>
        public string DestinationName { get; set; }
        /// <summary>
        /// Adres Bilgisi
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// Şehir Id
        /// </summary>
        public int CityId { get; set; }
        /// <summary>
        /// İlçe Id
        /// </summary>
        public int TownId { get; set; }
        /// <summary>
        /// Ülke Id
        /// </summary>
        public int CountryId { get; set; }
        /// <summary>
        /// Yükleme Noktası mı ?
        /// </summary>
        public bool IsLoadingDestination { get; set; }
        /// <summary>
        /// Boşaltma Noktası mı ?
        /// </summary>
        public bool IsUnloadingDestination { get; set; }
        /// <summary>
        /// En üstteki Müşteri için parent Id Null kalması lazım.Aşağı doğru parentId şeklinde ilerlemesi gerekiyor.
        /// </summary>
        public int? ParentTransportDestinationId { get; set; }
        /// <summary>
        /// Kaydı Yapan Kullanıcı Id
        /// </summary>
        public int AddedByUserId { get; set; }
        /// <summary>
        /// KAyıt Tarihi
        /// </summary>
        public DateTime RecordAddedDate { get; set; }
        /// <summary>
        /// Silinme Bilgisi
        /// </summary>
        public bool IsDeleted { get; set; } = false;
        /// <summary>
        /// Kayıt Güncenleme Tarihi
        /// </summary>
        public DateTime? RecordUpdateDate { get; set; }
        /// <summary>
        /// Integration Dış Sistem Entegrasyon Id
        /// </summary>
        public int? IntegrationId { get; set; }
        /// <summary>
        /// Konum Tanımı Type Id
        /// </summary>
        public int TransportDestinationTypeId { get; set; }
        /// <summary>
        /// Enlem
        /// </summary>
        public string Latitude { get; set; } //enlem
        /// <summary>
        /// Boylam
        /// </summary>
        public string Longitude { get; set; } //boylam
        /// <summary>
        /// Müşterinin İç Sisteminde Tutmuş Olduğu Müşteri Koordinat Kodu. 
        /// </summary>
        public string CustomerLocationCode { get; set; }
        /// <summary>
        /// İrsaliye Serisi
        /// </summary>
        public string WaybillSeries { get; set; }
        /// <summary>
        /// İrsaliye Numarası
        /// </summary>
        public int WaybillNumber { get; set; }
        /// <summary>
        /// Firma Referans
        /// </summary>
        public virtual Company Company { get; set; }
        /// <summary>
        /// Mşteri Tablosu Referans
        /// </summary>
        public virtual Customer Customer { get; set; }
        /// <summary>
        /// Şehir Tablosu Referans
        /// </summary>
        public virtual City City { get; set; }
        /// <summary>
        /// İlçe Tablosu Referans
        /// </summary>
        public virtual Town Town { get; set; }
        /// <summary>
        /// Ülke Tablosu Referans
        /// </summary>
        public virtual Country Country { get; set; }
        /// <summary>
        /// Kullanıcı Tablosu Referans 
        /// </summary>
        public virtual User AddedByUser { get; set; }
        /// <summary>
        /// Konum Tipi Tablosu Referans
        /// </summary>
        public virtual TransportDestinationType TransportDestinationType { get; set; }
        /// <summary>
        /// Self-reference through ParentTransportDestinationId. The top-level customer node keeps
        /// that id null, so a walk upward ends at null. Nothing here prevents a cycle, such as a
        /// node set as its own ancestor, so code that climbs the chain should bound or track the
        /// nodes it visits. Setting this reference and the id must agree, or the two will point at
        /// different parents.
        /// </summary>
        public virtual TransportDestination ParentTransportDestination { get; set; }

        /// <summary>
        /// Backing field for Regions, left null until the first read.
        /// </summary>
        private ICollection<Region> _regions;
        /// <summary>
        /// Bölge Tablosu Referans List
        /// </summary>
        public virtual ICollection<Region> Regions
        {
            // This getter never returns null. The first read on an instance allocates an empty
            // list and keeps it, so callers can Add without a null check, and later reads return
            // the same list.
            get { return _regions ?? (_regions = new List<Region>()); }
            // The setter is protected, so outside code can change the contents but cannot swap the
            // collection. Subclasses and runtime proxies can still assign it, for example when
            // related rows are loaded.
            protected set { _regions = value; }
        } 
    }
}
