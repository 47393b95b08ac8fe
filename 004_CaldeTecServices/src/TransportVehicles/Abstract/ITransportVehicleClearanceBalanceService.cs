/*
 * Declares the contract for clearance balances. It offers CRUD with an optional hard delete,
 * lookup by one id or by an id array, and predicate-based IQueryable and paged reads.
 * ApproveTransportVehicleClearanceBalance is a separate operation that takes the whole entity
 * rather than an id.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleClearanceBalanceService
    {
        void InsertTransportVehicleClearanceBalance(TransportVehicleClearanceBalance transportVehicleClearanceBalance);
        void UpdateTransportVehicleClearanceBalance(TransportVehicleClearanceBalance transportVehicleClearanceBalance);
        void DeleteTransportVehicleClearanceBalance(TransportVehicleClearanceBalance transportVehicleClearanceBalance, bool isHardDelete = false);
        TransportVehicleClearanceBalance GetTransportVehicleClearanceById(int transportVehicleClearanceBalanceId);
        /// <summary>
        /// Takes an int array and returns an IList, a batch counterpart to
        /// GetTransportVehicleClearanceById.
        /// </summary>
        IList<TransportVehicleClearanceBalance> GetTransportVehicleClearanceBalancesByIds(int[] transportVehicleClearanceBalanceIds);
        IQueryable<TransportVehicleClearanceBalance> Get(Expression<Func<TransportVehicleClearanceBalance, bool>> filter = null);
        IPagedList<TransportVehicleClearanceBalance> GetAllTransportVehicleClearanceBalances(Expression<Func<TransportVehicleClearanceBalance, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);
        /// <summary>
        /// Approval has its own entry point, separate from UpdateTransportVehicleClearanceBalance,
        /// and receives the full entity.
        /// </summary>
        void ApproveTransportVehicleClearanceBalance(TransportVehicleClearanceBalance transportVehicleClearanceBalance);
    }
}
