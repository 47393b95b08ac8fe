using CaldeTec.Core;
using CaldeTec.Core.Domain.Payments;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Payments
{
    /// <summary>
    /// Bonus istasyon yönetimi
    /// </summary>
    public partial interface IBonusStationService
    {
        /// <summary>
        /// Bonus istasyon kaydeder
        /// </summary>
        /// <param name="BonusStation">BonusStation entity</param>
        void InsertBonusStation(BonusStation BonusStation);

        /// <summary>
        /// Bonus istasyon günceller
        /// </summary>
        /// <param name="BonusStation">BonusStation entity</param>
        void UpdateBonusStation(BonusStation BonusStation);

        /// <summary>
        /// Bonus istasyon siler
        /// </summary>
        /// <param name="BonusStation">BonusStation Entity</param>
        void DeleteBonusStation(BonusStation BonusStation, bool isHardDelete = false);

        /// <summary>
        /// Bonus istasyon getirir
        /// </summary>
        /// <param name="id">id</param>
        BonusStation GetBonusStationById(int id);

        /// <summary>
        /// Bonus istasyon getirir
        /// </summary>
        /// <param name="filter">Linq Filter</param>        
        IQueryable<BonusStation> Get(
            Expression<Func<BonusStation, bool>> filter = default(Expression<Func<BonusStation, bool>>));

        /// <summary>
        /// Bonus istasyon listesi getirir
        /// </summary>
        /// <param name="customerId">customerId</param>
        /// <param name="name">name</param>
        /// <param name="regionId">regionId</param>
        /// <param name="loadingTransportDestinationId">loadingTransportDestinationId</param>
        /// <param name="transportVehicleTypeId">transportVehicleTypeId</param>
        /// <param name="transportVehicleCategoryId">transportVehicleCategoryId</param>
        /// <param name="unloadingTransportDestinationId">unloadingTransportDestinationId</param>
        /// <param name="materialGroupId">materialGroupId</param>
        /// <param name="materialProductGroupId">materialProductGroupId</param>
        /// <param name="transferTypeId">transferTypeId</param>
        /// <param name="createdUserId">createdUserId</param>
        /// <param name="isDeleted">isDeleted</param>
        /// <param name="createdDateFrom">createdDateFrom</param>
        /// <param name="createdDateTo">createdDateTo</param>
        /// <param name="startDateValidity">startDateValidity</param>
        /// <param name="endDateValidity">endDateValidity</param>
        /// <param name="showDeleted">showDeleted</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        IPagedList<BonusStation> GetBonusStationList(
            int? customerId = null,
            string name = null,
            int? regionId = null,
            int? loadingTransportDestinationId = null,
            int? transportVehicleTypeId = null,
            int? transportVehicleCategoryId = null,
            int? unloadingTransportDestinationId = null,
            int? materialGroupId = null,
            int? materialProductGroupId = null,
            int? transferTypeId = null,
            int? createdUserId = null,
            bool isDeleted = false,
            DateTime? createdDateFrom = null,
            DateTime? createdDateTo = null,
            DateTime? startDateValidity = null,
            DateTime? endDateValidity = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
