/*
 * Declares the contract for vehicle ownership types, read through a predicate with a showDeleted
 * switch. There are two paged overloads: one builds the query from a predicate, and one pages an
 * IQueryable the caller has already shaped, such as one returned by Get.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportVehicles.Abstract
{
    public interface ITransportVehicleOwnershipTypeService
    {
        void InsertTransportVehicleOwnershipType(TransportVehicleOwnershipType transportVehicleOwnershipType);
        void UpdateTransportVehicleOwnershipType(TransportVehicleOwnershipType transportVehicleOwnershipType);
        void DeleteTransportVehicleOwnershipType(TransportVehicleOwnershipType transportVehicleOwnershipType, bool isHardDelete = false);
        /// <summary>
        /// showDeleted defaults to false, just as isHardDelete does on the delete method.
        /// </summary>
        IQueryable<TransportVehicleOwnershipType> Get(Expression<Func<TransportVehicleOwnershipType, bool>> filter = null, bool showDeleted = false);
        IPagedList<TransportVehicleOwnershipType> GetAllTransportVehicleOwnershipTypes(Expression<Func<TransportVehicleOwnershipType, bool>> filter = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
        /// <summary>
        /// Lets a caller compose a query from Get first and then page it.
        /// </summary>
        IPagedList<TransportVehicleOwnershipType> GetAllTransportVehicleOwnershipTypes(IQueryable <TransportVehicleOwnershipType> query, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
