/*
 * Builds paged report lists of transport orders and transport requests from the two injected
 * repositories. Each method starts from a fixed base predicate that decides which records belong
 * in that report. It then chains further Where clauses only for the arguments that were supplied,
 * and finally orders the query and hands it to PagedList with the requested page. The only state
 * shared between calls is the two repositories, so every call composes a fresh query.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using System;
using System.Linq;

namespace CaldeTec.Services.Reports
{
    /// <summary>
    /// Stateless beyond its repositories, so calls can be made in any order.
    /// </summary>
    public class ReportService : IReportService
    {
        #region Fields

        /// <summary>
        /// Source for both transport order reports; its Table is the starting point of each order
        /// query.
        /// </summary>
        private readonly IRepository<TransportOrder> _transportOrderRepository;
        /// <summary>
        /// Source for both transport request reports.
        /// </summary>
        private readonly IRepository<TransportRequest> _transportRequestRepository;

        #endregion

        #region Ctor

        public ReportService(
            IRepository<TransportOrder> transportOrderRepository,
            IRepository<TransportRequest> transportRequestRepository)
        {
            // Arguments are stored as given, with no null check.
            _transportOrderRepository = transportOrderRepository;
            _transportRequestRepository = transportRequestRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Base set: orders not deleted whose status is neither the default status nor cancelled.
        /// For example, an order still in the default status is excluded here and appears in the
        /// unassigned report instead.
        /// </summary>
        public IPagedList<TransportOrder> GetAllVehicleAssignedTransportOrders(int? companyCategoryId = null,
            int? contractorCompanyId = null,
            DateTime? transportOrderDateFrom = null, DateTime? transportOrderDateTo = null, bool? isOwned = null,
            int pageIndex = 0, int pageSize = int.MaxValue, int? carrierCompanyId = null)
        {
            //vehicle assigned transport orders that are not cancelled
            var query = _transportOrderRepository.Table.Where(x =>
                !x.IsDeleted
                &&
                !x.TransportOrderStatus.IsDefaultStatus && !x.TransportOrderStatus.IsCancelled);

            // Ids of zero or less count as no filter, so carrierCompanyId = 0 returns orders for
            // every carrier.
            if (carrierCompanyId.HasValue && carrierCompanyId.Value > 0)
                query = query.Where(x => x.CarrierCompanyId == carrierCompanyId.Value);

            if (companyCategoryId.HasValue && companyCategoryId.Value > 0)
            {
                // Filters through the contractor company's category, not the carrier's.
                query = query.Where(x => x.ContractorCompany.CompanyCategoryId == companyCategoryId.Value);
            }

            if (contractorCompanyId.HasValue && contractorCompanyId.Value > 0)
            {
                query = query.Where(x => x.ContractorCompanyId == contractorCompanyId.Value);
            }

            if (transportOrderDateFrom.HasValue)
            {
                // Both date bounds are inclusive. A To value at midnight therefore excludes orders
                // later on that same day.
                query = query.Where(x => x.TransportOrderDate >= transportOrderDateFrom.Value);
            }

            if (transportOrderDateTo.HasValue)
            {
                query = query.Where(x => x.TransportOrderDate <= transportOrderDateTo.Value);
            }

            if (isOwned.HasValue)
            {
                // The cast is safe because HasValue was checked just above.
                query = query.Where(x => x.IsOwned == (bool)isOwned);
            }

            // Sorted by order date, oldest first. The default pageSize of int.MaxValue returns
            // every match in one page at pageIndex 0.
            return new PagedList<TransportOrder>(query.OrderBy(x => x.TransportOrderDate), pageIndex, pageSize);
        }

        /// <summary>
        /// Base set: orders that are not deleted, not owned, and still in the default status.
        /// </summary>
        public IPagedList<TransportOrder> GetAllVehicleUnassignedTransportOrders(int? companyCategoryId = null,
            int? contractorCompanyId = null,
            DateTime? transportOrderDateFrom = null, DateTime? transportOrderDateTo = null, bool? isOwned = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            //not owned transport orders still in default status, without an assigned vehicle
            var query = _transportOrderRepository.Table.Where(x =>
                !x.IsDeleted
                && !x.IsOwned &&
                x.TransportOrderStatus.IsDefaultStatus);

            // Ids of zero or less are ignored, as in the assigned report.
            if (companyCategoryId.HasValue && companyCategoryId.Value > 0)
            {
                query = query.Where(x => x.ContractorCompany.CompanyCategoryId == companyCategoryId.Value);
            }

            if (contractorCompanyId.HasValue && contractorCompanyId.Value > 0)
            {
                query = query.Where(x => x.ContractorCompanyId == contractorCompanyId.Value);
            }

            // Inclusive bounds on TransportOrderDate.
            if (transportOrderDateFrom.HasValue)
            {
                query = query.Where(x => x.TransportOrderDate >= transportOrderDateFrom.Value);
            }

            if (transportOrderDateTo.HasValue)
            {
                query = query.Where(x => x.TransportOrderDate <= transportOrderDateTo.Value);
            }

            if (isOwned.HasValue)
            {
                // The base predicate already requires IsOwned to be false, so isOwned = true
                // yields an empty list and isOwned = false changes nothing.
                query = query.Where(x => x.IsOwned == (bool)isOwned);
            }

            return new PagedList<TransportOrder>(query.OrderBy(x => x.TransportOrderDate), pageIndex, pageSize);
        }


        /// <summary>
        /// Requests qualify only if they are not deleted, not temporary, have a non-empty number,
        /// are not of type VasitaEksikPeriod, and are published and neither default nor cancelled.
        /// They must also have no bidding whose status is accepted.
        /// </summary>
        public IPagedList<TransportRequest> GetAllExpiringTransportRequests(int? companyCategoryId = null,
            int? companyId = null,
            DateTime? transportRequestDateFrom = null, DateTime? transportRequestDateTo = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The FirstOrDefault(...) == null test keeps a request with no biddings at all, as
            // well as one whose biddings are all unaccepted.
            var query = _transportRequestRepository.Table.Where(x =>
                !x.IsDeleted && !x.IsTemporary &&
                !string.IsNullOrEmpty(x.TransportRequestNumber) &&
                x.TransportRequestTypeId != (int)TransportRequestType.VasitaEksikPeriod &&
                x.TransportRequestStatus.IsPublished &&
                !x.TransportRequestStatus.IsDefaultStatus &&
                !x.TransportRequestStatus.IsCancelled &&
                x.TransportRequestBiddings.FirstOrDefault(y => y.TransportRequestBiddingStatus.IsBiddingAccepted) == null);

            if (companyCategoryId.HasValue && companyCategoryId.Value > 0)
            {
                // The category is that of the request's own company.
                query = query.Where(x => x.Company.CompanyCategoryId == companyCategoryId.Value);
            }

            if (companyId.HasValue && companyId.Value > 0)
            {
                query = query.Where(x => x.CompanyId == companyId.Value);
            }

            if (transportRequestDateFrom.HasValue)
            {
                // The date range applies to the creation date, while the ordering below uses the
                // expire date.
                query = query.Where(x => x.TransportRequestCreateDate >= transportRequestDateFrom.Value);
            }

            if (transportRequestDateTo.HasValue)
            {
                query = query.Where(x => x.TransportRequestCreateDate <= transportRequestDateTo.Value);
            }

            // Sorted by expire date ascending, so the soonest-expiring requests come first.
            return new PagedList<TransportRequest>(query.OrderBy(x => x.TransportRequestExpireDate), pageIndex,
                pageSize);
        }

        /// <summary>
        /// Uses the same base predicate, filters and ordering as GetAllExpiringTransportRequests,
        /// so both return the same rows for the same arguments.
        /// </summary>
        public IPagedList<TransportRequest> GetAllUnfinishedTransportRequests(int? companyCategoryId = null,
            int? companyId = null,
            DateTime? transportRequestDateFrom = null, DateTime? transportRequestDateTo = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The accepted-bidding check excludes any request that already has an accepted bid.
            var query = _transportRequestRepository.Table.Where(x =>
                !x.IsDeleted
                && !x.IsTemporary &&
                !string.IsNullOrEmpty(x.TransportRequestNumber) &&
                x.TransportRequestTypeId != (int) TransportRequestType.VasitaEksikPeriod &&
                x.TransportRequestStatus.IsPublished &&
                !x.TransportRequestStatus.IsDefaultStatus && !x.TransportRequestStatus.IsCancelled &&
                x.TransportRequestBiddings.FirstOrDefault(y => y.TransportRequestBiddingStatus.IsBiddingAccepted) == null);

            if (companyCategoryId.HasValue && companyCategoryId.Value > 0)
            {
                query = query.Where(x => x.Company.CompanyCategoryId == companyCategoryId.Value);
            }

            // A companyId of zero or less leaves the company unfiltered.
            if (companyId.HasValue && companyId.Value > 0)
            {
                query = query.Where(x => x.CompanyId == companyId.Value);
            }

            if (transportRequestDateFrom.HasValue)
            {
                query = query.Where(x => x.TransportRequestCreateDate >= transportRequestDateFrom.Value);
            }

            if (transportRequestDateTo.HasValue)
            {
                query = query.Where(x => x.TransportRequestCreateDate <= transportRequestDateTo.Value);
            }

            // Expire date ordering with PagedList paging, as in the expiring report.
            return new PagedList<TransportRequest>(query.OrderBy(x => x.TransportRequestExpireDate), pageIndex,
                pageSize);
        }

        #endregion
    }
}
