using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.Events;
using CaldeTec.Services.TransportOrders.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.TransportOrders.Concrete
{
    /// <summary>
    /// Provides transport order vehicle material services
    /// </summary>
    public class TransportOrderVehicleMaterialService : ITransportOrderVehicleMaterialService
    {
        #region Constants

        #region Cache key's

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : Transport order vehicle material Id
        /// </remarks>
        private const string TOVM_BY_ID_KEY = "TMS.TransportOrderVehicleMaterial.id-{0}";

        /// <summary>
        /// Pattern key for clearing cache
        /// </summary>
        private const string TOVM_PATTERN_KEY = "TMS.TransportOrderVehicleMaterial.";

        #endregion

        #endregion

        #region Fields

        private readonly IRepository<TransportOrderVehicleMaterial> _transportOrderMaterialRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;

        #endregion

        #region Ctor

        /// <summary>
        ///  Ctor
        /// </summary>
        /// <param name="transportOrderMaterialRepository">Transport order vehicle material repository</param>
        /// <param name="cacheManager">Cache manager</param>
        /// <param name="eventPublisher">Event publisher</param>
        public TransportOrderVehicleMaterialService(IRepository<TransportOrderVehicleMaterial> transportOrderMaterialRepository,
            ICacheManager cacheManager, IEventPublisher eventPublisher)
        {
            _transportOrderMaterialRepository = transportOrderMaterialRepository;
            _cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a transport order vehicle material
        /// </summary>
        /// <param name="transportOrderVehicleMaterial">Transport order vehicle material to insert</param>
        public void InsertTransportOrderVehicleMaterial(TransportOrderVehicleMaterial transportOrderVehicleMaterial)
        {
            if (transportOrderVehicleMaterial == null)
            {
                throw new ArgumentNullException(nameof(transportOrderVehicleMaterial));
            }

            // This stamp replaces any value the caller set. It uses server local time, not UTC.
            transportOrderVehicleMaterial.RecordAddedDate = DateTime.Now;

            // Clearing by pattern removes every cached by-id entry for materials, not just this
            // one.
            _transportOrderMaterialRepository.Insert(transportOrderVehicleMaterial);

            //clear cache
            _cacheManager.RemoveByPattern(TOVM_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityInserted(transportOrderVehicleMaterial);
        }

        /// <summary>
        /// Updates a transport order vehicle material
        /// </summary>
        /// <param name="transportOrderVehicleMaterial">Transport order vehicle material to update</param>
        public void UpdateTransportOrderVehicleMaterial(TransportOrderVehicleMaterial transportOrderVehicleMaterial)
        {
            if (transportOrderVehicleMaterial == null)
            {
                throw new ArgumentNullException(nameof(transportOrderVehicleMaterial));
            }

            // Only RecordUpdateDate is stamped. RecordAddedDate stays as the caller passed it.
            transportOrderVehicleMaterial.RecordUpdateDate = DateTime.Now;

            _transportOrderMaterialRepository.Update(transportOrderVehicleMaterial);

            //clear cache
            _cacheManager.RemoveByPattern(TOVM_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityUpdated(transportOrderVehicleMaterial);
        }

        /// <summary>
        /// Deletes a transport order vehicle material
        /// </summary>
        /// <param name="transportOrderVehicleMaterial">Transport order vehicle material to delete</param>
        /// <param name="isHardDelete">Indicates whether it is a hard delete</param>
        public void DeleteTransportOrderVehicleMaterial(TransportOrderVehicleMaterial transportOrderVehicleMaterial, bool isHardDelete = false)
        {
            if (transportOrderVehicleMaterial == null)
            {
                throw new ArgumentNullException(nameof(transportOrderVehicleMaterial));
            }

            // A soft delete keeps the row and saves it through Update with IsDeleted set. No
            // EntityDeleted event is published in this branch. Only a hard delete publishes it.
            if (!isHardDelete)
            {
                //soft delete
                transportOrderVehicleMaterial.IsDeleted = true;

                _transportOrderMaterialRepository.Update(transportOrderVehicleMaterial);
            }
            else
            {
                // A hard delete removes the row, then publishes the event. The cache is cleared
                // after either branch.
                _transportOrderMaterialRepository.Delete(transportOrderVehicleMaterial);

                //event notification
                _eventPublisher.EntityDeleted(transportOrderVehicleMaterial);
            }

            //clear cache
            _cacheManager.RemoveByPattern(TOVM_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a transport order vehicle material with specified id
        /// </summary>
        /// <param name="transportOrderVehicleMaterialId">The transport order vehicle material identifier</param>
        /// <returns>Transport order vehicle material or null if not found</returns>
        public TransportOrderVehicleMaterial GetTransportOrderVehicleMaterialById(int transportOrderVehicleMaterialId)
        {
            if (transportOrderVehicleMaterialId <= 0)
            {
                return null;
            }

            // For id 12 the key is "TMS.TransportOrderVehicleMaterial.id-12". It matches
            // TOVM_PATTERN_KEY, so every write in this service clears it.
            var key = string.Format(TOVM_BY_ID_KEY, transportOrderVehicleMaterialId);
            // A soft-deleted material is still returned here, because the by-id read does not
            // check IsDeleted.
            return _cacheManager.Get(key, () => _transportOrderMaterialRepository.GetById(transportOrderVehicleMaterialId));
        }

        /// <summary>
        /// Gets all transport order vehicle materials
        /// </summary>
        /// <param name="transportOrderId">Transport order identifier</param>
        /// <param name="transportOrderVehicleId">Transport order vehicle identifier</param>
        /// <param name="transportRequestDestinationMaterialId">Transport request destination material identifier</param>
        /// <param name="transportRequestDestinationId">Transport request destination identifier</param>
        /// <param name="showDeleted">A value indicating whether to show deleted records</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Transport order vehicle materials</returns>
        public IPagedList<TransportOrderVehicleMaterial> GetAllTransportOrderVehicleMaterials(int? transportOrderId = null,
            int? transportOrderVehicleId = null, int? transportRequestDestinationMaterialId = null,
            int? transportRequestDestinationId = null, bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // A supplied id of zero or less gives an empty page, not an unfiltered list. For
            // example, transportOrderId = 0 returns nothing, while null means no filter on the
            // order.
            if ((transportOrderId.HasValue && transportOrderId.Value <= 0) ||
                (transportOrderVehicleId.HasValue && transportOrderVehicleId.Value <= 0) ||
                (transportRequestDestinationMaterialId.HasValue && transportRequestDestinationMaterialId.Value <= 0) ||
                (transportRequestDestinationId.HasValue && transportRequestDestinationId.Value <= 0))
            {
                // The empty page still carries the requested pageIndex and pageSize, so callers
                // get the same shape as a real result.
                return new PagedList<TransportOrderVehicleMaterial>(new List<TransportOrderVehicleMaterial>(), pageIndex, pageSize);
            }

            var query = _transportOrderMaterialRepository.Table;

            if (!showDeleted)
            {
                // By default soft-deleted rows are hidden. Set showDeleted to include them.
                query = query.Where(x => !x.IsDeleted);
            }

            if (transportOrderId.HasValue && transportOrderId.Value > 0)
            {
                query = query.Where(x => x.TransportOrderId == transportOrderId.Value);
            }

            if (transportOrderVehicleId.HasValue && transportOrderVehicleId.Value > 0)
            {
                query = query.Where(x => x.TransportOrderVehicleId == transportOrderVehicleId.Value);
            }

            if (transportRequestDestinationMaterialId.HasValue && transportRequestDestinationMaterialId.Value > 0)
            {
                query = query.Where(x => x.TransportRequestDestinationMaterialId == transportRequestDestinationMaterialId.Value);
            }

            if (transportRequestDestinationId.HasValue && transportRequestDestinationId.Value > 0)
            {
                // This filters through the TransportRequestDestinationMaterial navigation, so the
                // condition is on the related destination material's destination id.
                query = query.Where(x => x.TransportRequestDestinationMaterial.TransportRequestDestinationId == transportRequestDestinationId.Value);
            }

            // Rows are grouped by order, then destination material, then vehicle. Within the same
            // three keys the most recently added comes first.
            query = query.OrderBy(x => x.TransportOrderId).ThenBy(x => x.TransportRequestDestinationMaterialId)
                .ThenBy(x => x.TransportOrderVehicleId).ThenByDescending(x => x.RecordAddedDate);
            var transportOrders = new PagedList<TransportOrderVehicleMaterial>(query, pageIndex, pageSize);
            return transportOrders;
        }

        #endregion
    }
}
