/*
 * Handles toll type records with a repository alone, without any caching. Get builds a composable
 * query that hides soft-deleted rows unless asked, then applies the caller's predicate. The first
 * listing overload orders that query by TollTypeName and pages it, while the second pages whatever
 * query the caller supplies. Insert stamps CreatedOn and update stamps UpdatedDate, both from
 * local time, before writing through the repository.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    public class TransportVehicleTollTypeService : ITransportVehicleTollTypeService
    {
        private readonly IRepository<TransportVehicleTollType> _transportVehicleTollTypeRepository;

        public TransportVehicleTollTypeService(IRepository<TransportVehicleTollType> transportVehicleTollTypeRepository)
        {
            _transportVehicleTollTypeRepository = transportVehicleTollTypeRepository;
        }

        /// <summary>
        /// Deletes a transport vehicle toll type
        /// </summary>
        /// <param name="transportVehicleTollType">Toll type</param>
        /// <param name="isHardDelete">Specify soft or hard delete</param>
        public void DeleteTransportVehicleTollType(TransportVehicleTollType transportVehicleTollType, bool isHardDelete = false)
        {
            if (transportVehicleTollType == null)
                throw new ArgumentNullException("transportVehicleTollType");

            // The soft path writes through the repository directly rather than through
            // UpdateTransportVehicleTollType, so UpdatedDate keeps its earlier value.
            if (!isHardDelete)
            {
                transportVehicleTollType.IsDeleted = true;
                _transportVehicleTollTypeRepository.Update(transportVehicleTollType);
            }   
            else
                _transportVehicleTollTypeRepository.Delete(transportVehicleTollType);
        }

        public IQueryable<TransportVehicleTollType> Get(Expression<Func<TransportVehicleTollType, bool>> filter = null, bool showDeleted = false)
        {
            var query = _transportVehicleTollTypeRepository.Table;

            // The deleted condition is added before the caller's filter, so no filter can bring
            // back soft-deleted rows unless showDeleted is true. The result is still an unexecuted
            // query that the caller can extend.
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (filter != null)
                query = query.Where(filter);

            return query;
        }


        /// <summary>
        /// Gets all transport vehicle toll types
        /// </summary>
        /// <param name="filter">Filter</param>
        /// <param name="showDeleted">Show deleted types</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        public IPagedList<TransportVehicleTollType> GetAllTransportVehicleTollTypes(Expression<Func<TransportVehicleTollType, bool>> filter = null,bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // With the default paging, page 0 of size int.MaxValue, every matching row comes back
            // in a single page.
            var query = Get(filter, showDeleted).OrderBy(x => x.TollTypeName);

            return new PagedList<TransportVehicleTollType>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Only ordering and paging happen here, and the supplied query is used as is. Deleted rows
        /// are left out only if the caller built the query through Get or filtered them out itself.
        /// </summary>
        public IPagedList<TransportVehicleTollType> GetAllTransportVehicleTollTypes(IQueryable<TransportVehicleTollType> query, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            query = query.OrderBy(x => x.TollTypeName);

            return new PagedList<TransportVehicleTollType>(query, pageIndex, pageSize);
        }
        /// <summary>
        /// Inserts a transport vehicle toll type
        /// </summary>
        /// <param name="transportVehicleTollType">Toll type</param>
        public void InsertTransportVehicleTollType(TransportVehicleTollType transportVehicleTollType)
        {
            if (transportVehicleTollType == null)
                throw new ArgumentNullException("transportVehicleTollType");

            transportVehicleTollType.CreatedOn = DateTime.Now;
            _transportVehicleTollTypeRepository.Insert(transportVehicleTollType);			
        }
        /// <summary>
        /// Updates a transport vehicle toll type
        /// </summary>
        /// <param name="transportVehicleTollType">Toll type</param>
        public void UpdateTransportVehicleTollType(TransportVehicleTollType transportVehicleTollType)
        {
            if (transportVehicleTollType == null)
                throw new ArgumentNullException("transportVehicleTollType");

            // The stamp field here is UpdatedDate, not UpdatedOn as in the other services.
            transportVehicleTollType.UpdatedDate = DateTime.Now;
            _transportVehicleTollTypeRepository.Update(transportVehicleTollType);
        }
    }
}
