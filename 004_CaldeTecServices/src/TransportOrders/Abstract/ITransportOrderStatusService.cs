using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Services.TransportOrders.Abstract
{
    /// <summary>
    /// Taşıma Sipariş Durum Servis Sınıfı Arabirimi
    /// </summary>
    public interface ITransportOrderStatusService
    {
        /// <summary>
        /// TransportOrderStatus ekler
        /// </summary>
        /// <param name="transportOrderStatus">Yeni Taşıma Sipariş Durum</param>
        void InsertTransportOrderStatus(TransportOrderStatus transportOrderStatus);

        /// <summary>
        /// Mevcut bir TransportOrderStatus'u günceller
        /// </summary>
        /// <param name="transportOrderStatus">Güncellenecek Taşıma Sipariş Durum</param>
        void UpdateTransportOrderStatus(TransportOrderStatus transportOrderStatus);

        /// <summary>
        /// Mevcut bir TransportOrderStatus'u siler
        /// </summary>
        /// <param name="transportOrderStatus">Silinecek TransportOrderStatus</param>
        void DeleteTransportOrderStatus(TransportOrderStatus transportOrderStatus);

        /// <summary>
        /// Bir TransportOrderStatus'u Id ye göre yükler     
        /// </summary>
        /// <param name="transportOrderStatusId">Yüklenecek TransportOrderStatus Id</param>
        /// <returns>TransportOrderStatus</returns>
        TransportOrderStatus GetTransportOrderStatusById(int transportOrderStatusId);

        /// <summary>
        /// Taşıma Sipariş Durumlarını çağırır
        /// </summary>
        /// <param name=" transportOrderStatusDescription">Taşıma Sipariş Durumu açıklaması</param>   
        /// <param name=" isDefaultStatus">Varsayılan statü mü?</param>   
        /// <param name=" isVehicleAssigned">Araç atandı mı?</param>   
        /// <param name=" isFinalized">Tamamlandı mı?</param>   
        /// <param name=" isClosed">Kapatıldı mı?</param>                
        /// <param name=" showActive">Aktifler Gösterilsin mi?</param>        
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Siparişi Durum Listesi</returns>
        IPagedList<TransportOrderStatus> GetAllTransportOrderStatus(string transportOrderStatusDescription = null, bool? isDefaultStatus = null, bool? isVehicleAssigned = null,
                                        bool? isFinalized = null, bool? isClosed = null, bool? isCancelled = null, bool? isMoving = null, bool showActive = true,
                                        int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
