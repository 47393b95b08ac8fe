/*
 * Declares report queries that return paged lists of transport orders, split by whether a vehicle
 * is assigned, and of transport requests that are expiring or unfinished. Every method takes
 * optional company and date-range filters plus pageIndex and pageSize, and pageSize defaults to
 * int.MaxValue.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using System;

namespace CaldeTec.Services.Reports
{
    /// <summary>
    /// Report service
    /// </summary>
    public interface IReportService
    {
        /// <summary>
        /// Only this query also accepts carrierCompanyId. It comes after the paging parameters, so
        /// a caller must name it or pass the paging values first.
        /// </summary>
        IPagedList<TransportOrder> GetAllVehicleAssignedTransportOrders(int? companyCategoryId = null, 
            int? contractorCompanyId = null, DateTime? transportOrderDateFrom = null, 
            DateTime? transportOrderDateTo = null, bool? isOwned = null, int pageIndex = 0, int pageSize = int.MaxValue, int? carrierCompanyId = null);

        IPagedList<TransportOrder> GetAllVehicleUnassignedTransportOrders(int? companyCategoryId = null,
            int? contractorCompanyId = null, DateTime? transportOrderDateFrom = null,
            DateTime? transportOrderDateTo = null, bool? isOwned = null, int pageIndex = 0, int pageSize = int.MaxValue);

        IPagedList<TransportRequest> GetAllExpiringTransportRequests(int? companyCategoryId = null, int? companyId = null, 
            DateTime? transportRequestDateFrom = null, DateTime? transportRequestDateTo = null, int pageIndex = 0, int pageSize = int.MaxValue);

        IPagedList<TransportRequest> GetAllUnfinishedTransportRequests(int? companyCategoryId = null, int? companyId = null, 
            DateTime? transportRequestDateFrom = null, DateTime? transportRequestDateTo = null, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
