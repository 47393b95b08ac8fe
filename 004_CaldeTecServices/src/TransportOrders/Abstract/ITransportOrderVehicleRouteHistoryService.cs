using System;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Services.TransportOrders.Abstract
{
    /// <summary>
    /// Taşıma Sipariş Araç Güzergahı Durum Tarihçesi Servis Sınıfı Arabirimi
    /// </summary>
    public interface ITransportOrderVehicleRouteHistoryService
    {
        /// <summary>
        /// TransportOrderVehicleRouteHistory ekler
        /// </summary>
        /// <param name="transportOrderVehicleRouteHistory">Yeni Taşıma Sipariş Araç Güzergahı Durum Tarihçesi</param>
        void InsertTransportOrderVehicleRouteHistory(TransportOrderVehicleRouteHistory transportOrderVehicleRouteHistory);

        /// <summary>
        /// Mevcut bir TransportOrderVehicleRouteHistory'i günceller
        /// </summary>
        /// <param name="transportOrderVehicleRouteHistory">Güncellenecek Taşıma Sipariş Araç Güzergahı Durum Tarihçesi</param>
        void UpdateTransportOrderVehicleRouteHistory(TransportOrderVehicleRouteHistory transportOrderVehicleRouteHistory);

        /// <summary>
        /// Mevcut bir TransportOrderVehicleRouteHistory'i siler
        /// </summary>
        /// <param name="transportOrderVehicleRouteHistory">Silinecek TransportOrderVehicleRouteHistory</param>
        void DeleteTransportOrderVehicleRouteHistory(TransportOrderVehicleRouteHistory transportOrderVehicleRouteHistory);

        /// <summary>
        /// Bir TransportOrderVehicleRouteHistory'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportOrderVehicleRouteHistoryId">Yüklenecek TransportOrderVehicleRouteHistory Id</param>
        /// <returns>TransportOrderVehicleRouteHistory</returns>
        TransportOrderVehicleRouteHistory GetTransportOrderVehicleRouteHistoryById(int transportOrderVehicleRouteHistoryId);

        /// <summary>
        /// Taşıma Sipariş Araç Güzergahı Durum Tarihçelerini çağırır
        /// </summary>
        /// <param name=" transportOrderVehicleRouteId"> Taşıma Sipariş Araç Güzergahı Id</param>
        /// <param name=" newTransportStatusId"> Yeni Taşıma Durumu Id</param>
        /// <param name=" userId">Kullanıcı Id</param>        
        /// <param name=" transportStatusChangeDateFrom">Taşıma Statüsünün Değiştirildiği Tarih</param>   
        /// <param name=" transportStatusChangeDateTo">Taşıma Statüsünün Değiştirildiği Tarih</param>          
        /// <param name=" pageIndex">Sayfa Numarası</param>        
        /// <param name=" pageSize">Sayfa Boyutu</param>
        /// <returns>Sayfalanmış bir Taşıma Sipariş Araç Güzergah Durumu Tarihçesi Listesi</returns>
        IPagedList<TransportOrderVehicleRouteHistory> GetAllTransportOrderVehicleRouteHistory(int transportOrderVehicleRouteId, int? newTransportStatusId = null, int? userId = null,
            DateTime? transportStatusChangeDateFrom = null, DateTime? transportStatusChangeDateTo = null, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
