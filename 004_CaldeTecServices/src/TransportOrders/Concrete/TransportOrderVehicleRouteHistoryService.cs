using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.TransportOrders.Abstract;
using System;
using System.Linq;

namespace CaldeTec.Services.TransportOrders.Concrete
{
    /// <summary>
    /// Provides transport order vehicle route history services
    /// </summary>
    public class TransportOrderVehicleRouteHistoryService : ITransportOrderVehicleRouteHistoryService
    {
        #region Fields

        /// <summary>
        /// This service has no cache, so every read goes to the repository. Writes need no cache
        /// clearing.
        /// </summary>
        private readonly IRepository<TransportOrderVehicleRouteHistory> _transportOrderVehicleRouteHistoryRepository;

        #endregion

        #region Ctor

        /// <summary>
        ///  Ctor
        /// </summary>
        /// <param name="transportOrderVehicleRouteHistoryRepository">Transport Order vehicle route history repository</param>
        public TransportOrderVehicleRouteHistoryService(IRepository<TransportOrderVehicleRouteHistory> transportOrderVehicleRouteHistoryRepository)
        {
            _transportOrderVehicleRouteHistoryRepository = transportOrderVehicleRouteHistoryRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a transport order vehicle route history
        /// </summary>
        /// <param name="transportOrderVehicleRouteHistory">Transport order vehicle route history to insert</param>
        public void InsertTransportOrderVehicleRouteHistory(TransportOrderVehicleRouteHistory transportOrderVehicleRouteHistory)
        {
            if (transportOrderVehicleRouteHistory == null)
            {
                throw new ArgumentNullException(nameof(transportOrderVehicleRouteHistory));
            }

            // No dates are stamped here. TransportStatusChangeDate and the other fields are stored
            // as the caller set them.
            _transportOrderVehicleRouteHistoryRepository.Insert(transportOrderVehicleRouteHistory);
        }

        /// <summary>
        /// Updates a transport order vehicle route history
        /// </summary>
        /// <param name="transportOrderVehicleRouteHistory">Transport order vehicle route history to update</param>
        public void UpdateTransportOrderVehicleRouteHistory(TransportOrderVehicleRouteHistory transportOrderVehicleRouteHistory)
        {
            if (transportOrderVehicleRouteHistory == null)
            {
                throw new ArgumentNullException(nameof(transportOrderVehicleRouteHistory));
            }

            _transportOrderVehicleRouteHistoryRepository.Update(transportOrderVehicleRouteHistory);
        }

        /// <summary>
        /// Deletes transport order vehicle route history
        /// </summary>
        /// <param name="transportOrderVehicleRouteHistory">Transport order vehicle route history to delete</param>
        public void DeleteTransportOrderVehicleRouteHistory(TransportOrderVehicleRouteHistory transportOrderVehicleRouteHistory)
        {
            if (transportOrderVehicleRouteHistory == null)
            {
                throw new ArgumentNullException(nameof(transportOrderVehicleRouteHistory));
            }

            _transportOrderVehicleRouteHistoryRepository.Delete(transportOrderVehicleRouteHistory);
        }

        /// <summary>
        /// Gets a transport order vehicle route history with specified id
        /// </summary>
        /// <param name="transportOrderVehicleRouteHistoryId">The transport order vehicle route history identifier</param>
        /// <returns>transport order vehicle route history or null if not found</returns>
        public TransportOrderVehicleRouteHistory GetTransportOrderVehicleRouteHistoryById(int transportOrderVehicleRouteHistoryId)
        {
            // Zero or negative ids return null without a repository call.
            if (transportOrderVehicleRouteHistoryId <= 0)
            {
                return null;
            }

            return _transportOrderVehicleRouteHistoryRepository.GetById(transportOrderVehicleRouteHistoryId);
        }

        /// <summary>
        /// Gets all transport order vehicle route history
        /// </summary>
        /// <param name="transportOrderVehicleRouteId">Transport Order Vehicle Route identifier</param>
        /// <param name="newTransportStatusId">New Transport status identifier</param>
        /// <param name="userId">User identifier</param>
        /// <param name="transportStatusChangeDateFrom">From transport status change date</param>
        /// <param name="transportStatusChangeDateTo">To transport status change date</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Transport Order vehicle route history</returns>
        public IPagedList<TransportOrderVehicleRouteHistory> GetAllTransportOrderVehicleRouteHistory(int transportOrderVehicleRouteId,
            int? newTransportStatusId = null, int? userId = null, DateTime? transportStatusChangeDateFrom = null,
            DateTime? transportStatusChangeDateTo = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The route id is always applied and is not checked. A value of zero or less matches
            // only rows stored with that exact id.
            var query = _transportOrderVehicleRouteHistoryRepository.Table.Where(x =>
                x.TransportOrderVehicleRouteId == transportOrderVehicleRouteId);

            // A status or user id of zero or less is ignored, so it widens the result rather than
            // emptying it.
            if (newTransportStatusId != null && newTransportStatusId > 0)
            {
                query = query.Where(x => x.NewTransportStatusId == newTransportStatusId.Value);
            }

            if (userId != null && userId > 0)
            {
                query = query.Where(x => x.UserId == userId.Value);
            }

            if (transportStatusChangeDateFrom != null)
            {
                // Both date bounds are inclusive. A To value at 00:00 excludes changes later that
                // same day.
                query = query.Where(x => x.TransportStatusChangeDate >= transportStatusChangeDateFrom.Value);
            }

            if (transportStatusChangeDateTo != null)
            {
                // If From is later than To, no row can match and the page is empty.
                query = query.Where(x => x.TransportStatusChangeDate <= transportStatusChangeDateTo.Value);
            }

            // Newest changes come first. Rows with the same change date have no defined order
            // between them, so pages may overlap or skip those ties.
            query = query.OrderByDescending(x => x.TransportStatusChangeDate);
            var transportOrders = new PagedList<TransportOrderVehicleRouteHistory>(query, pageIndex, pageSize);
            return transportOrders;
        }

        #endregion
    }
}
