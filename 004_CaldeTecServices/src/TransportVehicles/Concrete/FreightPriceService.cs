/*
 * Manages freight price records: inserts, updates, soft or hard deletes, reads by id through a
 * cache, and filtered, paged listing. Every write stamps CreatedOn or UpdatedOn with local time,
 * saves through the repository, then asks the cache manager to remove entries by the shared key
 * prefix. This keeps a cached by-id read from holding data older than the write. A soft delete
 * only sets IsDeleted and goes through the update path, so it is stamped and clears the cache like
 * any update. The list query is built fresh on the repository table each call and is not cached.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;
using System;
using System.Linq;

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    public class FreightPriceService : IFreightPriceService
    {
        /// <summary>
        /// Single-record cache key; for id 42 it becomes "TMS.FreightPrice.id-42". That starts with
        /// the prefix below, so prefix removal reaches it.
        /// </summary>
        private const string FP_BY_ID_KEY = "TMS.FreightPrice.id-{0}";
        private const string FP_PATTERN_KEY = "TMS.FreightPrice.";

        private readonly IRepository<FreightPrice> _freightPriceRepository;
        private readonly ICacheManager _cacheManager;

        public FreightPriceService(
            IRepository<FreightPrice> freightPriceRepository,
            ICacheManager cacheManager
            )
        {
            _freightPriceRepository = freightPriceRepository;
            _cacheManager = cacheManager;
        }

        public void InsertFreightPrice(FreightPrice freightPrice)
        {
            if (freightPrice == null)
                throw new ArgumentNullException("freightPrice");

            freightPrice.CreatedOn = DateTime.Now;

            _freightPriceRepository.Insert(freightPrice);
            // Cache removal comes after the repository write, so a read that refills the cache
            // after this point loads the stored row.
            _cacheManager.RemoveByPattern(FP_PATTERN_KEY);
        }

        public void UpdateFreightPrice(FreightPrice freightPrice)
        {
            if (freightPrice == null)
                throw new ArgumentNullException("freightPrice");

            freightPrice.UpdatedOn = DateTime.Now;

            _freightPriceRepository.Update(freightPrice);
            _cacheManager.RemoveByPattern(FP_PATTERN_KEY);
        }

        public void DeleteFreightPrice(FreightPrice freightPrice, bool isHardDelete = false)
        {
            if (freightPrice == null)
                throw new ArgumentNullException("freightPrice");

            // A hard delete removes the row. The soft path keeps the row and relies on
            // UpdateFreightPrice for the UpdatedOn stamp and the cache removal.
            if (isHardDelete)
            {
                _freightPriceRepository.Delete(freightPrice);
                _cacheManager.RemoveByPattern(FP_PATTERN_KEY);
            }
            else
            {
                freightPrice.IsDeleted = true;
                UpdateFreightPrice(freightPrice);
            }
        }

        public FreightPrice GetFreightPriceById(int freightPriceId)
        {
            // Zero or negative ids return null without touching the cache or the repository.
            if (freightPriceId <= 0)
                return null;

            string key = string.Format(FP_BY_ID_KEY, freightPriceId);
            // The delegate loads the record from the repository when the cache manager needs a
            // value for this key.
            return _cacheManager.Get(key, () => _freightPriceRepository.GetById(freightPriceId));
        }

        public IPagedList<FreightPrice> GetAllFreightPrices(
            int? vehicleTypeId = null,
            int? destinationId = null,
            decimal? minPrice = null,
            decimal? maxPrice = null,
            decimal? price = null,
            bool showDeleted = false,
            DateTime? effectiveDateFrom = null,
            DateTime? effectiveDateTo = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // Filters stack as AND conditions. With minPrice 100, maxPrice 200 and price 150, only
            // rows priced exactly 150 remain. With no arguments, every non-deleted row is
            // returned.
            var query = _freightPriceRepository.Table;

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (vehicleTypeId.HasValue)
                query = query.Where(x => x.TransportVehicleTypeId == vehicleTypeId.Value);

            if (destinationId.HasValue)
                query = query.Where(x => x.TransportDestinationId == destinationId.Value);

            if (minPrice.HasValue)
                query = query.Where(x => x.Price >= minPrice.Value);

            if (maxPrice.HasValue)
                query = query.Where(x => x.Price <= maxPrice.Value);

            if (price.HasValue)
                query = query.Where(x => x.Price == price.Value);

            if (effectiveDateFrom.HasValue)
                query = query.Where(x => x.EffectiveDate >= effectiveDateFrom);

            if (effectiveDateTo.HasValue)
                query = query.Where(x => x.EffectiveDate <= effectiveDateTo);

            // Ordering by Id gives paging a fixed order. The default pageSize of int.MaxValue puts
            // all matches on page 0.
            return new PagedList<FreightPrice>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }
    }
}
