/*
 * Declares the contract for vehicle toll types in the same shape as ownership types. It offers
 * CRUD with an optional hard delete, a predicate query with a showDeleted switch, and two paged
 * overloads.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleTollTypeService
    {
        void InsertTransportVehicleTollType(TransportVehicleTollType transportVehicleTollType);
        void UpdateTransportVehicleTollType(TransportVehicleTollType transportVehicleTollType);
        void DeleteTransportVehicleTollType(TransportVehicleTollType transportVehicleTollType, bool isHardDelete = false);
        IQueryable<TransportVehicleTollType> Get(Expression<Func<TransportVehicleTollType, bool>> filter = null, bool showDeleted = false);
        IPagedList<TransportVehicleTollType> GetAllTransportVehicleTollTypes(Expression<Func<TransportVehicleTollType, bool>> filter = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
        /// <summary>
        /// Pages an IQueryable the caller already built, for example one from Get, instead of
        /// building one from a predicate.
        /// </summary>
        IPagedList<TransportVehicleTollType> GetAllTransportVehicleTollTypes(IQueryable<TransportVehicleTollType> query, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
