/*
 * Keeps vehicle clearance records: insert, update, delete, lookup by id or ids, a filtered paged
 * listing, approval, and three stored-procedure calls that re-prepare a clearance, list its
 * vehicles and calculate one vehicle. Single-record reads go through the cache under a per-id key.
 * Insert, update and hard delete clear the entries matching the shared prefix and then publish an
 * entity event, so a later GetById reloads from the repository. Soft delete only flags and updates
 * the row. Approve runs through the update method, so it gets the same timestamp, cache clearing
 * and event. Listing queries read the repository directly and skip the cache.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Data;
using CaldeTec.Services.Events;
using CaldeTec.Services.TransportVehicles.Abstract;

#endregion

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    public class TransportVehicleClearanceService : ITransportVehicleClearanceService
    {
        #region Const
        /// <summary>
        /// Per-id cache key. For example, id 42 gives "TMS.TransportVehicleClearance.id-42", which
        /// starts with TVCL_PATTERN_KEY, so clearing by that prefix removes it.
        /// </summary>
        private const string TVCL_BY_ID_KEY = "TMS.TransportVehicleClearance.id-{0}";
        /// <summary>
        /// Prefix passed to RemoveByPattern after each write that clears the cache.
        /// </summary>
        private const string TVCL_PATTERN_KEY = "TMS.TransportVehicleClearance.";
        #endregion
        
        #region Fields
        private readonly IRepository<TransportVehicleClearance> _transportVehicleClearanceRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;
        private readonly IDbContext _dbContext;
        private readonly TransportSettings _transportSettings;

        #endregion

        #region Ctor

        public TransportVehicleClearanceService(IRepository<TransportVehicleClearance> transportVehicleClearanceRepository, ICacheManager cacheManager, IEventPublisher eventPublisher, TransportSettings transportSettings, IDbContext dbContext)
        {
            _transportVehicleClearanceRepository = transportVehicleClearanceRepository;
            _cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
            _dbContext = dbContext;
            _transportSettings = transportSettings;
        }

        #endregion

        #region Operations

        public void InsertTransportVehicleClearance(TransportVehicleClearance transportVehicleClearance)
        {
            if (transportVehicleClearance == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleClearance));
            }

            // The creation time is set from local time, not UTC, before the row is stored.
            transportVehicleClearance.CreatedOn = DateTime.Now;
            _transportVehicleClearanceRepository.Insert(transportVehicleClearance);
            // Cached GetById results are cleared after the write so they cannot keep serving the
            // old row.
            _cacheManager.RemoveByPattern(TVCL_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityInserted(transportVehicleClearance);
        }

        public void UpdateTransportVehicleClearance(TransportVehicleClearance transportVehicleClearance)
        {
            if (transportVehicleClearance == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleClearance));
            }

            transportVehicleClearance.UpdatedOn = DateTime.Now;
            _transportVehicleClearanceRepository.Update(transportVehicleClearance);
            _cacheManager.RemoveByPattern(TVCL_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityUpdated(transportVehicleClearance);
        }

        public void DeleteTransportVehicleClearance(TransportVehicleClearance transportVehicleClearance, bool isHardDelete = false)
        {
            if (transportVehicleClearance == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleClearance));
            }

            if (isHardDelete)
            {
                _transportVehicleClearanceRepository.Delete(transportVehicleClearance);
                _cacheManager.RemoveByPattern(TVCL_PATTERN_KEY);
                _eventPublisher.EntityDeleted(transportVehicleClearance);
            }
            else
            {
                // On the soft path the cache is not cleared and no event is published. A GetById
                // entry cached earlier stays as it was until another write clears it.
                transportVehicleClearance.IsDeleted = true;
                _transportVehicleClearanceRepository.Update(transportVehicleClearance);
            }
        }

        public TransportVehicleClearance GetById(int clearanceId)
        {
            // Zero and negative ids return null without touching the cache or the repository.
            if (clearanceId <= 0)
            {
                return null;
            }

            var key = string.Format(TVCL_BY_ID_KEY, clearanceId);
            // On a cache miss the lambda loads the row from the repository, and that result is
            // stored under the key.
            var clearance = _cacheManager.Get(key, () => _transportVehicleClearanceRepository.GetById(clearanceId));
            return clearance;
        }

        public IList<TransportVehicleClearance> GetByIds(int[] clearanceIds)
        {
            if (clearanceIds == null || clearanceIds.Length == 0)
            {
                return new List<TransportVehicleClearance>();
            }

            // The query is deferred. Each FirstOrDefault in the loop below runs it again with an
            // extra id condition, so there is one lookup per input id. Results keep the input
            // order, missing ids are skipped, and repeated ids repeat. For example, [5, 3, 5] with
            // rows 5 and 3 present returns rows 5, 3, 5.
            var query = from x in _transportVehicleClearanceRepository.Table
                where clearanceIds.Contains(x.Id)
                select x;
            var customerClearances = new List<TransportVehicleClearance>();

            foreach (var id in clearanceIds)
            {
                var customerClearance = query.FirstOrDefault(x => x.Id == id);
                if (customerClearance != null)
                {
                    customerClearances.Add(customerClearance);
                }
            }

            return customerClearances;
        }


        public IPagedList<TransportVehicleClearance> GetAllTransportVehicleClearances(int? companyId = null,
            int? vehicleId = null,
            int? transportDestinationId = null,
            DateTime? transportVehicleClearanceDate = null,
            DateTime? clearanceFromDate = null,
            DateTime? clearanceToDate = null,
            DateTime? approvedDate = null,
            bool showDeleted = false,
            bool? showCalculated = null,
            bool? showApproved = null,
            int pageIndex = 0, int pageSize = int.MaxValue,
            int? searchRegionId = null)
        {
            var query = _transportVehicleClearanceRepository.Table;

            // Soft-deleted rows are hidden unless showDeleted is true.
            if (!showDeleted) query = query.Where(x => !x.IsDeleted);
            if (showApproved.HasValue) query = query.Where(x => x.IsApproved == showApproved.Value);
            if (companyId.HasValue) query = query.Where(x => x.CompanyId == companyId);
            if (vehicleId.HasValue) query = query.Where(x => x.TransportVehicleId == vehicleId);
            // Matches clearances whose destination has at least one region with the given id.
            if (searchRegionId.HasValue) query = query.Where(x => x.TransportDestination.Regions.Any(a=>a.Id == searchRegionId.Value));
            if (transportDestinationId.HasValue) query = query.Where(x => x.TransportDestinationId == transportDestinationId);
            // A DateTime.MinValue argument is treated like null, and that date filter is skipped.
            if (transportVehicleClearanceDate.HasValue && transportVehicleClearanceDate.Value > DateTime.MinValue)
                query = query.Where(x => x.TransportVehicleClearanceDate == transportVehicleClearanceDate.Value);
            if (clearanceFromDate.HasValue && clearanceFromDate.Value > DateTime.MinValue)
                query = query.Where(x => x.ClearanceFromDate >= clearanceFromDate.Value);
            if (clearanceToDate.HasValue && clearanceToDate.Value > DateTime.MinValue)
            {
                // Moves the upper bound to one second before the next day. A midnight value
                // becomes 23:59:59 of the same day, so rows ending at any time that day still
                // match.
                clearanceToDate = clearanceToDate.Value.AddDays(1).AddSeconds(-1);
                query = query.Where(x => x.ClearanceToDate <= clearanceToDate.Value);
            }

            if (approvedDate.HasValue && approvedDate.Value > DateTime.MinValue) query = query.Where(x => x.ApprovedDate == approvedDate.Value);
            // true keeps rows that have a CalculationDate. false keeps rows without one.
            if (showCalculated.HasValue) query = query.Where(x => x.CalculationDate.HasValue == showCalculated.Value);
            // For the uncalculated case, rows are also dropped once CalculationTries has reached
            // the configured maximum, so only clearances that can still be retried are returned.
            if (showCalculated.HasValue && !showCalculated.Value) query = query.Where(x => x.CalculationTries < _transportSettings.TransportVehicleClearanceMaxCalculationTryCount);

            // Sorted newest clearance date first before paging. The default pageSize of
            // int.MaxValue puts every match on page 0.
            query = query.OrderByDescending(x => x.TransportVehicleClearanceDate);
            var transportVehicleClearances = new PagedList<TransportVehicleClearance>(query, pageIndex, pageSize);

            return transportVehicleClearances;
        }

        public void Approve(TransportVehicleClearance transportVehicleClearance)
        {
            if (transportVehicleClearance == null)
            {
                throw new ArgumentNullException(nameof(transportVehicleClearance));
            }

            transportVehicleClearance.IsApproved = true;
            transportVehicleClearance.ApprovedDate = DateTime.Now;
            // The update call also stamps UpdatedOn, clears the cache and publishes the update
            // event.
            UpdateTransportVehicleClearance(transportVehicleClearance);
        }

        public void ReRun(int customerClearanceId, int? userId)
        {
            // A null user is sent to the procedure as 0.
            userId = userId == null ? 0 : userId;
            var query = "EXEC [SP_Prepare_Clearance] @clearanceId = @clearanceId, @userId = @userId";
            _dbContext.ExecuteSqlCommand(query, false, null,
                new SqlParameter("@clearanceId", customerClearanceId),
                new SqlParameter("@userId", userId.Value));
        }

        public int[] GetVehicles(int vehicleClearanceId)
        {
            // Materializes the integer ids returned by the procedure with ToArray.
            var vehicleIds = _dbContext.SqlQuery<int>("EXEC [SP_List_Clearance_Vehicles] @vehicleClearanceId",
                    new SqlParameter("@vehicleClearanceId", vehicleClearanceId))
                .ToArray();

            return vehicleIds;
        }

        public string CalculateVehicleClearance(int vehicleClearanceId, int vehicleId)
        {
            // Returns only the first string the procedure yields, or null if it yields none.
            var customerClearance = _dbContext.SqlQuery<string>("EXEC [SP_Calculate_Clearance_Vehicle] @vehicleClearanceId, @vehicleId",
                    new SqlParameter("@vehicleClearanceId", vehicleClearanceId),
                    new SqlParameter("@vehicleId", vehicleId))
                .FirstOrDefault();

            return customerClearance;
        }

        #endregion
    }
}
