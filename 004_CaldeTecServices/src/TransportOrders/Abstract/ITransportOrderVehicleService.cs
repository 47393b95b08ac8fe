using System;
using System.Collections.Generic;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Services.TransportOrders.Abstract
{
    /// <summary>
    /// Taşıma Sipariş Araçlar Servis Sınıfı Arabirimi
    /// </summary>
    public interface ITransportOrderVehicleService
    {
        /// <summary>
        /// TransportOrderVehicle ekler
        /// </summary>
        /// <param name="transportOrderVehicle">Yeni Taşıma Sipariş Araç</param>
        void InsertTransportOrderVehicle(TransportOrderVehicle transportOrderVehicle);

        /// <summary>
        /// Mevcut bir TransportOrderVehicle'i günceller
        /// </summary>
        /// <param name="transportOrderVehicle">Güncellenecek Taşıma Sipariş Araç</param>
        void UpdateTransportOrderVehicle(TransportOrderVehicle transportOrderVehicle);

        /// <summary>
        /// Mevcut bir TransportOrderVehicle'i siler
        /// </summary>
        /// <param name="transportOrderVehicle">Silinecek TransportOrderVehicle</param>
        /// <param name="isHardDelete">Kalıcı silme yapılsın mı?</param>
        void DeleteTransportOrderVehicle(TransportOrderVehicle transportOrderVehicle, bool isHardDelete = false);

        /// <summary>
        /// Bir TransportOrderVehicle'i Id ye göre yükler     
        /// </summary>
        /// <param name="transportOrderVehicleId">Yüklenecek TransportOrderVehicle Id</param>
        /// <returns>TransportOrderVehicle</returns>
        TransportOrderVehicle GetTransportOrderVehicleById(int transportOrderVehicleId);

        /// <summary>
        /// Verilen Araç Id'sine göre en son TransportOrderVehicle'i yükler     
        /// </summary>
        /// <param name="transportVehicleId">Taşıma Aracı Id</param>
        /// <returns>TransportOrderVehicle</returns>

        TransportOrderVehicle GetLastTransportOrderVehicleAssignment(int transportVehicleId);
        /// <summary>
        /// Every filter is optional and a null filter is not applied; planned and assigned date
        /// filters each come as a From and To pair, and the defaults return all matching rows on
        /// one page.
        /// </summary>
        IPagedList<TransportOrderVehicle> GetAllTransportOrderVehicles(int? transportOrderId = null, int? transportVehicleId = null, int? driverUserId = null, bool? planReturnLoad = null,
                                        int? vehicleAssignedByUserId = null, DateTime? vehicleAssignedDateFrom = null, DateTime? vehicleAssignedDateTo = null, int? trailerId = null, DateTime? plannedLoadingDateFrom = null, DateTime? plannedLoadingDateTo = null,
                                        bool showDeleted = false, bool? showCompletedOrders = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Loads the vehicle rows for several orders in one call and returns a plain list rather
        /// than a page; deleted rows are left out unless showDeleted is true.
        /// </summary>
        IList<TransportOrderVehicle> GetAllTransportOrderVehiclesByTransportOrderIds(int[] transportOrderIds, bool showDeleted = false);


    }
}
