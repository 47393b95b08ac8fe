/*
 * Stores, updates, deletes and queries vehicle ownership types without any caching. Delete sets
 * IsDeleted unless a hard delete is requested, and Get hides those rows unless showDeleted is set.
 * Get returns a deferred query built from the deleted filter and an optional caller expression.
 * The first paged listing builds on Get, while the second takes any prepared query, sorts it by
 * name and pages it. Insert stamps CreatedOn and update stamps UpdatedDate.
 */
#region

using System;
using System.Linq;
using System.Linq.Expressions;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;

#endregion

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    public class TransportVehicleOwnershipTypeService : ITransportVehicleOwnershipTypeService
    {
        #region Fields
        private readonly IRepository<TransportVehicleOwnershipType> _transportVehicleOwnershipTypeRepository;
        #endregion

        #region Ctor

        public TransportVehicleOwnershipTypeService(IRepository<TransportVehicleOwnershipType> transportVehicleOwnershipTypeRepository)
        {
            _transportVehicleOwnershipTypeRepository = transportVehicleOwnershipTypeRepository;
        }

        #endregion

        #region Operations


        public void DeleteTransportVehicleOwnershipType(TransportVehicleOwnershipType transportVehicleOwnershipType, bool isHardDelete = false)
        {
            if (transportVehicleOwnershipType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleOwnershipType));
            }

            // The default soft delete marks the row and returns early, so the row stays in the
            // table.
            if (!isHardDelete)
            {
                transportVehicleOwnershipType.IsDeleted = true;
                _transportVehicleOwnershipTypeRepository.Update(transportVehicleOwnershipType);
                return;
            }

            _transportVehicleOwnershipTypeRepository.Delete(transportVehicleOwnershipType);
        }


        /// <summary>
        /// Returns a composable IQueryable, so callers can add conditions before anything runs. The
        /// filter is an expression tree, which lets the query provider translate it.
        /// </summary>
        public IQueryable<TransportVehicleOwnershipType> Get(
            System.Linq.Expressions.Expression<Func<TransportVehicleOwnershipType, bool>> filter = null,
            bool showDeleted = false)
        {
            var query = _transportVehicleOwnershipTypeRepository.Table;
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (filter != null)
                query = query.Where(filter);

            return query;
        }

        public IPagedList<TransportVehicleOwnershipType> GetAllTransportVehicleOwnershipTypes(System.Linq.Expressions.Expression<Func<TransportVehicleOwnershipType, bool>> filter = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Reuses Get, so the deleted flag and the caller's filter apply before sorting and
            // paging.
            var query = Get(filter, showDeleted);

            query = query.OrderBy(x => x.OwnershipTypeName);
            var transportVehicleOwnershipType = new PagedList<TransportVehicleOwnershipType>(query, pageIndex, pageSize);

            return transportVehicleOwnershipType;
        }
        /// <summary>
        /// Applies no IsDeleted filter of its own. The query passed in decides which rows count,
        /// and it may come from Get.
        /// </summary>
        public IPagedList<TransportVehicleOwnershipType> GetAllTransportVehicleOwnershipTypes(IQueryable<TransportVehicleOwnershipType> query, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            query = query.OrderBy(x => x.OwnershipTypeName);
            var transportVehicleOwnershipType = new PagedList<TransportVehicleOwnershipType>(query, pageIndex, pageSize);

            return transportVehicleOwnershipType;
        }

        public void InsertTransportVehicleOwnershipType(TransportVehicleOwnershipType transportVehicleOwnershipType)
        {
            if (transportVehicleOwnershipType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleOwnershipType));
            }

            // CreatedOn is set from local time before the insert.
            transportVehicleOwnershipType.CreatedOn = DateTime.Now;
            _transportVehicleOwnershipTypeRepository.Insert(transportVehicleOwnershipType);
        }

        public void UpdateTransportVehicleOwnershipType(TransportVehicleOwnershipType transportVehicleOwnershipType)
        {
            if (transportVehicleOwnershipType == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleOwnershipType));
            }

            // The modification time here is written to UpdatedDate.
            transportVehicleOwnershipType.UpdatedDate = DateTime.Now;
            _transportVehicleOwnershipTypeRepository.Update(transportVehicleOwnershipType);
        }

        #endregion
    }
}
