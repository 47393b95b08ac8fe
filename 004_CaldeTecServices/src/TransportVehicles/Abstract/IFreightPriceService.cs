using System;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    /// <summary>
    /// Navlun Fiyat Servis Sınıfı Arabirimi
    /// </summary>
    public interface IFreightPriceService
    {
        /// <summary>
        /// FreightPrice ekler
        /// </summary>
        /// <param name="freightPrice">Yeni Navlun Fiyat</param>
        void InsertFreightPrice(FreightPrice freightPrice);

        /// <summary>
        /// Mevcut bir FreightPrice'i günceller
        /// </summary>
        /// <param name="freightPrice">Güncellenecek Navlun Fiyat</param>
        void UpdateFreightPrice(FreightPrice freightPrice);

        /// <summary>
        /// Mevcut bir FreightPrice'i siler
        /// </summary>
        /// <param name="freightPrice">Silinecek FreightPrice</param>
        /// <param name="isHardDelete">Kalıcı silme yapılsın mı?</param>
        void DeleteFreightPrice(FreightPrice freightPrice, bool isHardDelete = false);

        /// <summary>
        /// Bir FreightPrice'i Id ye göre yükler     
        /// </summary>
        /// <param name="freightPriceId">Yüklenecek FreightPrice Id</param>
        /// <returns>FreightPrice</returns>
        FreightPrice GetFreightPriceById(int freightPriceId);

        /// <summary>
        /// Navlun Fiyatlarını çağırır
        /// </summary>
        /// <param name=" vehicleTypeId"> Araç Tip Id</param>        
        /// <param name=" destinationId">Noktas Id</param>   
        /// <param name=" minPrice">Minimum Dorse Fiyatı</param>   
        /// <param name=" maxPrice">Maksimum Dorse Fiyatı</param>   
        /// <param name=" price">Fiyat</param>   
        /// <param name=" showDeleted">Silinenler Gösterilsin mi?</param>    
        /// <param name=" effectiveDateFrom">Kabul Tarihi Aralığı Başlangıcı</param>   
        /// <param name=" effectiveDateTo">Kabul Tarihi Aralığı Bitişi</param>   
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Navlun Fiyat Listesi</returns>
        IPagedList<FreightPrice> GetAllFreightPrices(int? vehicleTypeId = null, int? destinationId = null, decimal? minPrice = null, decimal? maxPrice = null,
                                      decimal? price = null, bool showDeleted = false, DateTime? effectiveDateFrom = null, DateTime? effectiveDateTo = null,
                                      int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
