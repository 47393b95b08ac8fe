using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Services.TransportOrders.Abstract
{
    /// <summary>
    /// Taşıma Siparişi Araç Malzemeleri Servis Sınıfı Arabirimi
    /// </summary>
    public interface ITransportOrderVehicleMaterialService
    {
        /// <summary>
        /// TransportOrderVehicleMaterial ekler
        /// </summary>
        /// <param name="transportOrderVehicleMaterial">Yeni Taşıma Siparişi Araç Malzeme</param>
        void InsertTransportOrderVehicleMaterial(TransportOrderVehicleMaterial transportOrderVehicleMaterial);

        /// <summary>
        /// Mevcut bir TransportOrderVehicleMaterial'i günceller
        /// </summary>
        /// <param name="transportOrderVehicleMaterial">Güncellenecek Taşıma Siparişi Araç Malzeme</param>
        void UpdateTransportOrderVehicleMaterial(TransportOrderVehicleMaterial transportOrderVehicleMaterial);

        /// <summary>
        /// Mevcut bir TransportOrderVehicleMaterial'i siler
        /// </summary>
        /// <param name="transportOrderVehicleMaterial">Silinecek TransportOrderVehicleMaterial</param>
        /// <param name="isHardDelete">Kalıcı silme yapılsın mı?</param>
        void DeleteTransportOrderVehicleMaterial(TransportOrderVehicleMaterial transportOrderVehicleMaterial, bool isHardDelete = false);

        /// <summary>
        /// Bir TransportOrderVehicleMaterial'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportOrderVehicleMaterialId">Yüklenecek TransportOrderVehicleMaterial Id</param>
        /// <returns>TransportOrderVehicleMaterial</returns>
        TransportOrderVehicleMaterial GetTransportOrderVehicleMaterialById(int transportOrderVehicleMaterialId);

        /// <summary>
        /// Taşıma Siparişi Araç Malzemelerini çağırır
        /// </summary>
        /// <param name=" transportOrderId"> Taşıma Siparişi Id</param>
        /// <param name=" transportOrderVehicleId">Taşıma Sipariş Aracı Id</param>          
        /// <param name=" transportRequestDestinationMaterialId">Taşıma Talep Varış Noktası Malzeme Id</param>   
        /// <param name=" transportRequestDestinationId">Taşıma Talep Varış Noktası Id</param>   
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Siparişi Araç Malzeme Listesi</returns>
        IPagedList<TransportOrderVehicleMaterial> GetAllTransportOrderVehicleMaterials(int? transportOrderId = null, int? transportOrderVehicleId = null, int? transportRequestDestinationMaterialId = null,
                                    int? transportRequestDestinationId = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
