using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Services.TransportOrders.Abstract
{
    /// <summary>
    /// Taşıma Sipariş Araç Güzergahı Servis Sınıfı Arabirimi
    /// </summary>
    public interface ITransportOrderVehicleRouteService
    {
        /// <summary>
        /// TransportOrderVehicleRoute ekler
        /// </summary>
        /// <param name="transportOrderVehicleRoute">Yeni Taşıma Sipariş Araç Güzergahı</param>
        void InsertTransportOrderVehicleRoute(TransportOrderVehicleRoute transportOrderVehicleRoute);

        /// <summary>
        /// Mevcut bir TransportOrderVehicleRoute'i günceller
        /// </summary>
        /// <param name="transportOrderVehicleRoute">Güncellenecek Taşıma Sipariş Araç Güzergahı</param>
        void UpdateTransportOrderVehicleRoute(TransportOrderVehicleRoute transportOrderVehicleRoute);

        /// <summary>
        /// Mevcut bir TransportOrderVehicleRoute'i siler
        /// </summary>
        /// <param name="transportOrderVehicleRoute">Silinecek TransportOrderVehicleRoute</param>
        /// <param name="isHardDelete">Kalıcı silme yapılsın mı?</param>
        void DeleteTransportOrderVehicleRoute(TransportOrderVehicleRoute transportOrderVehicleRoute, bool isHardDelete = false);

        /// <summary>
        /// Bir TransportOrderVehicleRoute'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportOrderVehicleRouteId">Yüklenecek TransportOrderVehicleRoute Id</param>
        /// <returns>TransportOrderVehicleRoute</returns>
        TransportOrderVehicleRoute GetTransportOrderVehicleRouteById(int transportOrderVehicleRouteId);

        /// <summary>
        /// Sevkiyat Numarasını Üretir
        /// </summary>        
        /// <returns>Sevkiyat Numarası</returns>
        string GetCurrentDeliveryNumber();

        /// <summary>
        /// Taşıma Sipariş Araç Güzergahlarını çağırır
        /// </summary>
        /// <param name=" transportOrderId"> Taşıma Siparişi Id</param>
        /// <param name=" transportOrderVehicleId">Taşıma Sipariş Aracı Id</param>   
        /// <param name=" transportRequestDestinationId">Taşıma Talep Varış Noktası Id</param>   
        /// <param name=" transportStatusId">Taşıma Durumu Id</param>               
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Sipariş Araç Güzergah Listesi</returns>
        IPagedList<TransportOrderVehicleRoute> GetAllTransportOrderVehicleRoutes(int? transportOrderId = null, int? transportOrderVehicleId = null,
            int? transportRequestDestinationId = null, int? transportStatusId = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
