/*
 * Declares the service contract for transport orders. It covers insert, update and delete, lookups
 * by id, number or transport request, number strings, and filtered, paged listing and per-status
 * counts. It also declares bulk updates keyed by a customer rate card id, checks on vehicle
 * assignment, and a page execution log write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Services.TransportOrders.Abstract
{
    public interface ITransportOrderService
    {
        void InsertTransportOrder(TransportOrder transportOrder);

        void UpdateTransportOrder(TransportOrder transportOrder);

        /// <summary>
        /// isHardDelete defaults to false, so a hard delete happens only when the caller passes
        /// true.
        /// </summary>
        void DeleteTransportOrder(TransportOrder transportOrder, bool isHardDelete = false);

        TransportOrder GetTransportOrderById(int transportOrderId);

        TransportOrder GetTransportOrderByNumber(string transportOrderNumber);

        TransportOrder GetTransportOrderByTransportRequestId(int transportRequestId);

        string GetCurrentTransportOrderNumber();

        string GetAllowedSaleOrderIntegrationNumber();

        /// <summary>
        /// The result is an IQueryable, so callers can add further query operators before it is
        /// enumerated; filter may be omitted.
        /// </summary>
        IQueryable<TransportOrder> Get(Expression<Func<TransportOrder, bool>> filter = null);

        /// <summary>
        /// Every filter is optional, and showDeleted defaults to false. With the defaults pageIndex
        /// 0 and pageSize int.MaxValue, a call without paging arguments asks for all matches as one
        /// page.
        /// </summary>
        IPagedList<TransportOrder> GetAllTransportOrders(int? transportRequestId = null, int? transportRequestBiddingId = null, int? transportOrderStatusId = null, int? carrierCompanyId = null, int? contractorCompanyId = null, int[] authorizedLoadingDestinationIds = null, string contractorNote = null, string transportOrderNumber = null, string description = null, int? loadingDestinationId = null, int? unloadingDestinationId = null, int? transportDestinationId = null, int? missTransportOrderStatusId = null, DateTime? transportOrderDateFrom = null, DateTime? transportOrderDateTo = null, bool? isOwned = null, int? transportOrderOpenedByUserId = null, int? transportOrderCreatedByUserId = null, string templateNameFullSearch = null, bool showDeleted = false, string transportOrderVehiclePlateNumber = null, string transportOrderWaybillNumber = null, int? waybillTypeId = null, int? transportVehicleId = null, int pageIndex = 0, int pageSize = int.MaxValue, string ServiceCode = null, int? companyId = null);
        /// <summary>
        /// companyId defaults to 0 here rather than null, unlike the nullable filters in
        /// GetAllTransportOrders.
        /// </summary>
        IPagedList<string> GetAllTransportOrderTemplates(int? companyId = 0, int pageIndex = 0, int pageSize = int.MaxValue);

        IPagedList<string> GetResponsableTransportOrderTemplates(int? companyId = 0, int[] warehouseIds = null, int pageIndex = 0, int pageSize = int.MaxValue);

        decimal GetTransportOrderTotalTonnage(int transportOrderId);

        IList<TransportOrder> GetActiveTransportOrdersByTransportVehicleId(int transportVehicleId);

        /// <summary>
        /// The counts come back as an int-to-int dictionary and take a subset of the listing
        /// filters, with none for paging.
        /// </summary>
        IDictionary<int, int> GetTransportOrderCountsByStatus(int? contractorCompanyId = null, int[] authorizedLoadingDestinationIds = null, DateTime? transportOrderDateFrom = null, DateTime? transportOrderDateTo = null, string transportOrderNumber = null, string transportOrderVehiclePlateNumber = null, string transportOrderWaybillNumber = null, int? waybillTypeId = null, string ServiceCode = null);

        void UpdateOldTransportOrders(int customerRateCardId);

        void UpdateOldTransportOrdersForDeletedCustomRateCard(int customerRateCardId);

        /// <summary>
        /// timeTaken is a TimeSpan, and the other values are passed as separate arguments rather
        /// than as an entity.
        /// </summary>
        void InsertPageExecutionLog(string Action, string ActionType, string Controller, string Message, TimeSpan timeTaken, int UserId);

        int CheckTransportOrderUsedForCalculation(int transportOrderId);
        void UpdateVehicleAssignedSameLeaveKmTransportOrders(TransportOrder _transportOrder);
        List<TransportOrder> CheckVehicleAssignedButNotClosedTransportOrders(TransportVehicle transportVehicle);

        int CheckOldTransportOrdersCountFromSmallThanThisOrderDate(TransportOrder _transportOrder);
    }
}
