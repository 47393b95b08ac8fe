/*
 * Keeps station-based bonus records that can be narrowed by customer, region, loading and
 * unloading destinations, vehicle type and category, material groups and transfer type. Each write
 * goes to the repository first and is followed by clearing cached entries by key prefix. Reads of
 * a single row by id go through the cache under a per-id key, while Get and GetBonusStationList
 * query the repository table directly. Deletion is soft by default: it sets IsDeleted, and the
 * list query then hides the row unless the caller asks for deleted rows.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Payments;
using System;
using System.Linq;

namespace CaldeTec.Services.Payments
{
    /// <summary>
    /// Station-based bonus rate service. Update and delete clear every cached entry under the
    /// "CaldeTec.BonusStation." prefix, and no change events are published.
    /// </summary>
    public class BonusStationService : IBonusStationService
    {
        #region Constants
        /// <summary>
        /// Per-id key, so id 12 gives "CaldeTec.BonusStation.id-12". The pattern prefix below
        /// covers it.
        /// </summary>
        private const string BS_BY_ID_KEY = "CaldeTec.BonusStation.id-{0}";
        private const string BS_PATTERN_KEY = "CaldeTec.BonusStation.";
        #endregion

        #region Fields
        private readonly IRepository<BonusStation> _bonusStationRepository;
        private readonly ICacheManager _cacheManager;
        #endregion

        #region Ctor
        public BonusStationService(
           IRepository<BonusStation> bonusStationRepository,
            ICacheManager cacheManager)
        {
            this._cacheManager = cacheManager;
            this._bonusStationRepository = bonusStationRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null argument throws ArgumentNullException before any field is touched. Otherwise
        /// CreatedOn is set to local time and the row is inserted.
        /// </summary>
        public void InsertBonusStation(BonusStation BonusStation)
        {
            if (BonusStation == null)
                throw new ArgumentNullException("bonusStation");

            BonusStation.CreatedOn = DateTime.Now;
            _bonusStationRepository.Insert(BonusStation);
            _cacheManager.RemoveByPattern(BS_BY_ID_KEY);
        }

        /// <summary>
        /// A null argument throws before anything is stamped. Otherwise UpdatedOn gets local time
        /// before the repository update.
        /// </summary>
        public void UpdateBonusStation(BonusStation BonusStation)
        {
            if (BonusStation == null)
                throw new ArgumentNullException("bonusStation");

            BonusStation.UpdatedOn = DateTime.Now;

            _bonusStationRepository.Update(BonusStation);
            _cacheManager.RemoveByPattern(BS_PATTERN_KEY);
        }

        public void DeleteBonusStation(BonusStation BonusStation, bool isHardDelete = false)
        {
            if (BonusStation == null)
                throw new ArgumentNullException("bonusStation");
            // A soft delete keeps the row and only flips IsDeleted through an update. Pass
            // isHardDelete as true to remove the row from the repository.
            if (!isHardDelete)
            {
                BonusStation.IsDeleted = true;
                _bonusStationRepository.Update(BonusStation);
            }
            else
            {
                _bonusStationRepository.Delete(BonusStation);
            }
            // Runs after either branch, so the cached entries are removed whether the row was
            // flagged or actually deleted.
            _cacheManager.RemoveByPattern(BS_PATTERN_KEY);
        }

        /// <summary>
        /// Builds a deferred query over the table with the expression filter folded in. It does not
        /// go through the cache.
        /// </summary>
        public IQueryable<BonusStation> Get(System.Linq.Expressions.Expression<Func<BonusStation, bool>> filter = null)
        {
            if (filter != null)
                return _bonusStationRepository.Table.Where(filter);
            return _bonusStationRepository.Table;
        }

        public BonusStation GetBonusStationById(int id)
        {
            // Zero and negative ids, such as 0 or -3, return null without forming a key or
            // reaching the repository.
            if (id <= 0)
                return null;

            string key = string.Format(BS_BY_ID_KEY, id);
            // The repository lookup is handed over as a delegate, so the cache manager runs it
            // rather than this method.
            return _cacheManager.Get(key, () => { return _bonusStationRepository.GetById(id); });
        }

        public IPagedList<BonusStation> GetBonusStationList(
            int? customerId = null,
            string name = null,
            int? regionId = null,
            int? loadingTransportDestinationId = null,
            int? transportVehicleTypeId = null,
            int? transportVehicleCategoryId = null,
            int? unloadingTransportDestinationId = null,
            int? materialGroupId = null,
            int? materialProductGroupId = null,
            int? transferTypeId = null,
            int? createdUserId = null,
            bool isDeleted = false,
            DateTime? createdDateFrom = null,
            DateTime? createdDateTo = null,
            DateTime? startDateValidity = null,
            DateTime? endDateValidity = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue
            )
        {
            System.Linq.IQueryable<BonusStation> records = _bonusStationRepository.Table;


            // Deleted rows are hidden unless showDeleted or isDeleted is set; isDeleted lists the
            // deleted rows only.
            if (!showDeleted && !isDeleted)
            {
                records = records.Where(x => !x.IsDeleted);
            }
            if (isDeleted)
            {
                records = records.Where(x => x.IsDeleted);
            }

            // Id filters treat null, zero and negative values as "any". For example, customerId 0
            // adds no condition, while customerId 5 keeps only customer 5. The same rule holds for
            // every id parameter below.
            if (customerId != null && customerId.Value > 0)
            {
                records = records.Where(x => x.CustomerId == customerId.Value);
            }

            // Only null and empty names skip this filter, so a name of " " is kept and matches
            // names containing a space. The term is lowercased but not trimmed.
            if (!string.IsNullOrEmpty(name))
            {
                // The term is lowered once before the lambda captures it, so the query compares a
                // lowercased column with an already lowercased value.
                name = name.ToLower();
                records = records.Where(x => x.Name.ToLower().Contains(name));
            }

            if (regionId != null && regionId.Value > 0)
            {
                records = records.Where(x => x.RegionId == regionId.Value);
            }

            if (loadingTransportDestinationId != null && loadingTransportDestinationId.Value > 0)
            {
                records = records.Where(x => x.LoadingTransportDestinationId == loadingTransportDestinationId.Value);
            }

            if (transportVehicleTypeId != null && transportVehicleTypeId.Value > 0)
            {
                records = records.Where(x => x.TransportVehicleTypeId == transportVehicleTypeId.Value);
            }

            if (transportVehicleCategoryId != null && transportVehicleCategoryId.Value > 0)
            {
                records = records.Where(x => x.TransportVehicleCategoryId == transportVehicleCategoryId.Value);
            }

            if (unloadingTransportDestinationId != null && unloadingTransportDestinationId > 0)
            {
                records = records.Where(x => x.UnLoadingTransportDestinationId == unloadingTransportDestinationId.Value);
            }

            if (materialGroupId != null && materialGroupId.Value > 0)
            {
                records = records.Where(x => x.MaterialGroupId == materialGroupId.Value);
            }

            if (materialProductGroupId != null && materialProductGroupId.Value > 0)
            {
                records = records.Where(x => x.MaterialProductGroupId == materialProductGroupId.Value);
            }

            if (transferTypeId != null && transferTypeId.Value > 0)
            {
                records = records.Where(x => x.TransferTypeId == transferTypeId.Value);
            }

            // Validity bounds are ignored when null or DateTime.MinValue, and the lifted
            // comparison is false for null anyway. Both bounds are inclusive, so a row's StartDate
            // to EndDate span must sit inside the window.
            if (startDateValidity != null && startDateValidity > DateTime.MinValue)
            {
                records = records.Where(x => x.StartDate >= startDateValidity.Value);
            }

            if (endDateValidity != null && endDateValidity > DateTime.MinValue)
            {
                records = records.Where(x => x.EndDate <= endDateValidity.Value);
            }

            if (createdUserId != null && createdUserId.Value > 0)
            {
                records = records.Where(x => x.CreatedUserId == createdUserId.Value);
            }

            // Created-date bounds are inclusive. A createdDateTo at midnight excludes rows created
            // later that same day.
            if (createdDateFrom != null && createdDateFrom > DateTime.MinValue)
            {
                records = records.Where(x => x.CreatedOn >= createdDateFrom.Value);
            }

            if (createdDateTo != null && createdDateTo > DateTime.MinValue)
            {
                records = records.Where(x => x.CreatedOn <= createdDateTo.Value);
            }

            // Sorts by Id descending rather than by CreatedOn, then cuts the result into pages by
            // pageIndex and pageSize. The default size puts every match on page 0.
            var results = new PagedList<BonusStation>(records.OrderByDescending(x => x.Id), pageIndex, pageSize);
            return results;
        }

        #endregion
    }
}
