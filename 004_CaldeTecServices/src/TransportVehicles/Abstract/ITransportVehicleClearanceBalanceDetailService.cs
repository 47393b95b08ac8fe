/*
 * Declares the contract for clearance balance detail records. It has no by-id getter; reads go
 * through a caller-supplied LINQ predicate, returned either as a composable IQueryable or as a
 * paged list.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleClearanceBalanceDetailService
    {
        void InsertTransportVehicleClearanceBalanceDetail(TransportVehicleClearanceBalanceDetail transportVehicleClearanceBalanceDetail);
        void UpdateTransportVehicleClearanceBalanceDetail(TransportVehicleClearanceBalanceDetail transportVehicleClearanceBalanceDetail);
        /// <summary>
        /// isHardDelete defaults to false, so a caller must pass true explicitly to request a hard
        /// delete.
        /// </summary>
        void DeleteTransportVehicleClearanceBalanceDetail(TransportVehicleClearanceBalanceDetail transportVehicleClearanceBalanceDetail, bool isHardDelete = false);
        /// <summary>
        /// The filter is optional, and the IQueryable result lets a caller keep composing the query
        /// before it runs.
        /// </summary>
        IQueryable<TransportVehicleClearanceBalanceDetail> Get(Expression<Func<TransportVehicleClearanceBalanceDetail, bool>> filter = null);
        IPagedList<TransportVehicleClearanceBalanceDetail> GetAllTransportVehicleClearanceBalanceDetails(Expression<Func<TransportVehicleClearanceBalanceDetail, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
