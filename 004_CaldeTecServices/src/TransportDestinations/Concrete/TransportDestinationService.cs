/*
 * Stores and queries transport destinations, point-to-point destination prices and per-city
 * destination prices through three repositories, plus a fourth table that links child destinations
 * to parent destinations. Single-item lookups by id go through the cache manager, while list
 * queries build an IQueryable step by step, sort it and wrap it in a PagedList. Insert, update and
 * hard-delete calls stamp a timestamp where they have one, write through the repository, publish
 * an entity event and clear cache entries by pattern. Destination writes clear the destination
 * pattern, and both price kinds share the price pattern. Deletes are soft by default: the record
 * is flagged IsDeleted and updated unless isHardDelete is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Data;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.Events;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportDestinations.Concrete
{
    /// <summary>
    /// Holds no state of its own beyond the injected repositories, cache manager and event
    /// publisher, so all consistency between cached and stored data depends on the pattern removals
    /// in the write methods.
    /// </summary>
    public class TransportDestinationService : ITransportDestinationService
    {
        #region constants
        /// <summary>
        /// Per-id cache key for a destination, for example id 42 gives
        /// "TMS.TransportDestination.id-42", which starts with TD_PATTERN_KEY and so is cleared by
        /// destination writes.
        /// </summary>
        private const string TD_BY_ID_KEY = "TMS.TransportDestination.id-{0}";
        private const string TD_PATTERN_KEY = "TMS.TransportDestination.";
        private const string TDP_BY_ID_KEY = "TMS.TransportDestinationPrice.id-{0}";
        /// <summary>
        /// City prices get a "city-id-" segment so their keys stay apart from plain price keys with
        /// the same number, for example id 7 gives "...city-id-7" versus "...id-7", while both
        /// still begin with TDP_PATTERN_KEY.
        /// </summary>
        private const string TDCP_BY_ID_KEY = "TMS.TransportDestinationPrice.city-id-{0}";
        /// <summary>
        /// Shared by price and city-price writes, so changing either kind clears cached entries of
        /// both.
        /// </summary>
        private const string TDP_PATTERN_KEY = "TMS.TransportDestinationPrice.";
        #endregion

        #region fields
        private readonly IRepository<TransportDestination> _transportDestinationRepository;
        private readonly IRepository<TransportDestinationPrice> _transportDestinationPriceRepository;
        private readonly IRepository<TransportDestinationCityPrice> _transportDestinationCityPriceRepository;
        /// <summary>
        /// Link rows pair a ParentTransportDestinationId with a TransportDestinationId, letting a
        /// destination have parents beyond its own ParentTransportDestinationId column.
        /// </summary>
        private readonly IRepository<TransportDestinationParent> _transportDestinationParentRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;
        #endregion

        #region ctor
        public TransportDestinationService(IRepository<TransportDestination> transportDestinationRepository, 
			IRepository<TransportDestinationPrice> transportDestinationPriceRepository, 
			IRepository<TransportDestinationCityPrice> transportDestinationCityPriceRepository, 
            IRepository<TransportDestinationParent> transportDestinationParentRepository, 
            ICacheManager cacheManager, IEventPublisher eventPublisher)
        {
            this._transportDestinationRepository = transportDestinationRepository;
            this._transportDestinationPriceRepository = transportDestinationPriceRepository;
            this._transportDestinationCityPriceRepository = transportDestinationCityPriceRepository;
            this._transportDestinationParentRepository = transportDestinationParentRepository;
            this._cacheManager = cacheManager;
            this._eventPublisher = eventPublisher;
        }
        #endregion

        #region methods

        public void InsertTransportDestination(TransportDestination transportDestination)
        {
            if (transportDestination == null)
                throw new ArgumentNullException(nameof(transportDestination));

            // Uses local server time, not UTC.
            transportDestination.RecordAddedDate = DateTime.Now;

            // The cache is cleared and the event raised only after Insert returns, so if the
            // repository throws, neither happens.
            _transportDestinationRepository.Insert(transportDestination);

            //cache
            _cacheManager.RemoveByPattern(TD_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityInserted(transportDestination);
        }

        public void UpdateTransportDestination(TransportDestination transportDestination)
        {
            if (transportDestination == null)
                throw new ArgumentNullException(nameof(transportDestination));

            transportDestination.RecordUpdateDate = DateTime.Now;

            _transportDestinationRepository.Update(transportDestination);

            //cache
            _cacheManager.RemoveByPattern(TD_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityUpdated(transportDestination);
        }

        /// <summary>
        /// Soft delete is the default, so callers must pass true to remove the row.
        /// </summary>
        public void DeleteTransportDestination(TransportDestination transportDestination, bool isHardDelete = false)
        {
            if (transportDestination == null)
                throw new ArgumentNullException(nameof(transportDestination));

            // A soft-deleted destination stays in the table: GetTransportDestinationById can still
            // return it, and GetAllTransportDestinations hides it only while showDeleted is false.
            // No EntityDeleted event is published on this path.
            if (!isHardDelete)
            {
                transportDestination.IsDeleted = true;
                _transportDestinationRepository.Update(transportDestination);
            }
            else
            {
                // Only the hard path publishes EntityDeleted; the cache pattern below is cleared
                // for both paths.
                _transportDestinationRepository.Delete(transportDestination);
                //event notification
                _eventPublisher.EntityDeleted(transportDestination);
            }
           
            //cache
            _cacheManager.RemoveByPattern(TD_PATTERN_KEY);
        }

        /// <summary>
        /// Zero or negative ids return null without touching the cache or repository.
        /// </summary>
        public TransportDestination GetTransportDestinationById(int transportDestinationId)
        {
            if (transportDestinationId <= 0)
                return null;

            string key = string.Format(TD_BY_ID_KEY, transportDestinationId);
            // On a cache miss the factory loads the entity from the repository; later calls with
            // the same id are served under the key built above until a destination write clears
            // the pattern.
            return _cacheManager.Get(key, () =>
            {
                return _transportDestinationRepository.GetById(transportDestinationId);
            });

        }

        /// <summary>
        /// Bypasses the cache and does not filter out soft-deleted rows. Ids with no match are
        /// simply absent, and duplicate input ids do not duplicate results.
        /// </summary>
        public IList<TransportDestination> GetTransportDestinationsByIds(int[] transportDestinationIds)
        {
            if (transportDestinationIds == null || transportDestinationIds.Length == 0)
                return new List<TransportDestination>();

            // Result order follows the query, not the order of the input array.
            return _transportDestinationRepository.Table.Where(x => transportDestinationIds.Contains(x.Id)).ToList();
        }

        /// <summary>
        /// Every supplied filter is combined with AND. Numeric filters on customer, company,
        /// country, city and town apply only when greater than zero, while parentId, destinationId
        /// and transportDestinationTypeId apply for any non-null value.
        /// </summary>
        public IPagedList<TransportDestination> GetAllTransportDestinations(int? companyId = null, int? customerId = null,
            int? transportDestinationTypeId = null, string destinationName = null,
            int? countryId = null, int? cityId = null, int? townId = null, int? logoAddressId = null,
            int[] regionIds = null, bool? isLoadingDestination = null, bool? isUnloadingDestination = null, 
            int[] authorizedLoadingDestinationIds = null, int? parentId = null, bool showDeleted = false, bool showParentsOnly = false, int pageIndex = 0, int pageSize = int.MaxValue,
            string customerLocationCode = null, int? destinationId = null)
        {
            var query = _transportDestinationRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            if (parentId != null)
            {
                // Collects the ids of children linked to this parent through non-deleted link
                // rows; Distinct removes repeats when a child is linked more than once.
                var listParents = _transportDestinationParentRepository.Table.Where(x => x.ParentTransportDestinationId == parentId.Value && x.IsDeleted == false)
                    .Select(x => x.TransportDestinationId).Distinct().ToList();

                // Keeps destinations that name the parent directly or appear in the link list. For
                // example, with parentId 5, a destination whose column is 5 matches, as does one
                // linked 5→12. The parent itself matches only if one of these holds for it.
                query = query.Where(x => x.ParentTransportDestinationId == parentId || listParents.Contains(x.Id));
            }

            if (destinationId != null)
            {
                query = query.Where(x => x.Id == destinationId);
            }

            // showParentsOnly has an effect only inside this branch.
            if (authorizedLoadingDestinationIds != null && authorizedLoadingDestinationIds.Count() > 0)
            {
                // Unless only parents are wanted, adds every child linked under any authorized id.
                List<int> shops = showParentsOnly ? new List<int>() : _transportDestinationParentRepository.Table.Where(x => authorizedLoadingDestinationIds.Contains(x.ParentTransportDestinationId)).Select(x => x.TransportDestinationId).Distinct().ToList();
                // The authorized ids themselves are always allowed. For example, authorized [3]
                // with links 3→8 and 3→9 gives {8, 9, 3}, or just {3} when showParentsOnly is
                // true.
                shops.AddRange(authorizedLoadingDestinationIds);
                query = query.Where(x => shops.Contains(x.Id));
            }

            if (customerId.HasValue && customerId.Value > 0)
            {
                query = query.Where(x => x.CustomerId == customerId);
            }

            if (companyId.HasValue && companyId.Value > 0)
            {
                query = query.Where(x => x.CompanyId == companyId.Value);
            }

            if (!String.IsNullOrWhiteSpace(destinationName))
            {
                query = query.Where(x => x.DestinationName.Contains(destinationName));
            }
            
            if (!string.IsNullOrWhiteSpace(customerLocationCode))
            {
                // Lower-casing both sides makes this an exact, case-insensitive match, unlike the
                // name filter above, which matches a substring.
                query = query.Where(x => x.CustomerLocationCode.ToLower() == customerLocationCode.ToLower());
            }

            if (countryId.HasValue && countryId.Value > 0)
            {
                query = query.Where(x => x.CountryId == countryId.Value);
            }

            if (cityId.HasValue && cityId.Value > 0)
            {
                query = query.Where(x => x.CityId == cityId.Value);
            }

            if (townId.HasValue && townId.Value > 0)
            {
                query = query.Where(x => x.TownId == townId.Value);
            }

            // The filter is skipped entirely when the first element is zero or less, so [0, 4]
            // applies no region filter. [4, 6] keeps destinations in region 4 or region 6.
            if (regionIds != null && regionIds.Count() > 0 && regionIds[0] > 0)
            {
                query = query.Where(i => regionIds.Any(k => i.Regions.Any(l => l.Id == k)));
            }

            if (isLoadingDestination != null)
            {
                query = query.Where(x => x.IsLoadingDestination == isLoadingDestination.Value);
            }

            if (isUnloadingDestination != null)
            {
                query = query.Where(x => x.IsUnloadingDestination == isUnloadingDestination.Value);
            }

            if (transportDestinationTypeId != null)
            {
                query = query.Where(x => x.TransportDestinationTypeId == transportDestinationTypeId);
            }



            // A fixed order is needed for paging to return consistent pages: by company, then by
            // name within each company.
            query = query.OrderBy(x => x.CompanyId).ThenBy(x => x.DestinationName);
            // With the defaults, pageIndex 0 and pageSize int.MaxValue, all matching rows come
            // back as one page.
            return new PagedList<TransportDestination>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Returns an unexecuted query with no IsDeleted filter, so callers compose further
        /// conditions and decide when it runs.
        /// </summary>
        public IQueryable<TransportDestination> GetTransportDestinations(Expression<Func<TransportDestination, bool>> filter = null)
        {
            if (filter == null)
                return _transportDestinationRepository.Table;

            return _transportDestinationRepository.Table.Where(filter);
        }


        /// <summary>
        /// Unlike destination writes, this path publishes the event before clearing the cache.
        /// </summary>
        public void InsertTransportDestinationPrice(TransportDestinationPrice transportDestinationPrice)
        {
            if (transportDestinationPrice == null)
                throw new ArgumentNullException(nameof(transportDestinationPrice));

            transportDestinationPrice.CreatedOn = DateTime.Now;

            _transportDestinationPriceRepository.Insert(transportDestinationPrice);

            //event notification
            _eventPublisher.EntityInserted(transportDestinationPrice);

            //cache
            _cacheManager.RemoveByPattern(TDP_PATTERN_KEY);
        }

        public void UpdateTransportDestinationPrice(TransportDestinationPrice transportDestinationPrice)
        {
            if (transportDestinationPrice == null)
                throw new ArgumentNullException(nameof(transportDestinationPrice));

            transportDestinationPrice.UpdatedOn = DateTime.Now;

            _transportDestinationPriceRepository.Update(transportDestinationPrice);

            //event notification
            _eventPublisher.EntityUpdated(transportDestinationPrice);

            //cache
            _cacheManager.RemoveByPattern(TDP_PATTERN_KEY);
        }

        /// <summary>
        /// Delete Transport Destination Price
        /// </summary>
        /// <param name="transportDestinationPrice">Transport Destination Price</param>
        public void DeleteTransportDestinationPrice(TransportDestinationPrice transportDestinationPrice, bool isHardDelete = false)
        {
            // Only the hard-delete branch publishes EntityDeleted and clears the price cache
            // pattern. After a soft delete, a cached copy under TDP_BY_ID_KEY can still be
            // returned by id until another price write clears the pattern.
            if (transportDestinationPrice == null)
                throw new ArgumentNullException(nameof(transportDestinationPrice));

            if (!isHardDelete)
            {
                transportDestinationPrice.IsDeleted = true;
                _transportDestinationPriceRepository.Update(transportDestinationPrice);
            }
            else
            {
                _transportDestinationPriceRepository.Delete(transportDestinationPrice);

                //event notification
                _eventPublisher.EntityDeleted(transportDestinationPrice);

                //cache
                _cacheManager.RemoveByPattern(TDP_PATTERN_KEY);
            }
        }

        /// <summary>
        /// Same cache-or-load path as the destination lookup, keyed under the price pattern.
        /// </summary>
        public TransportDestinationPrice GetTransportDestinationPriceById(int transportDestinationPriceId)
        {
            if (transportDestinationPriceId <= 0)
                return null;

            string key = string.Format(TDP_BY_ID_KEY, transportDestinationPriceId);
            return _cacheManager.Get(key, () =>
            {
                return _transportDestinationPriceRepository.GetById(transportDestinationPriceId);
            });
        }

        /// <summary>
        /// Price and kilometre bounds are inclusive on both ends. For example, priceFrom 100 and
        /// priceTo 200 keep prices of exactly 100 and 200. Each bound can be given alone.
        /// </summary>
        public IPagedList<TransportDestinationPrice> GetAllTransportDestinationPrices(int? loadingDestinationId = null, int? unloadingDestinationId = null, decimal? priceFrom = null,
            decimal? priceTo = null, int? kilometersFrom = null, int? kilometersTo = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportDestinationPriceRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            if (loadingDestinationId != null)
            {
                query = query.Where(x => x.LoadingDestinationId == loadingDestinationId.Value);
            }

            if (unloadingDestinationId != null)
            {
                query = query.Where(x => x.UnloadingDestinationId == unloadingDestinationId.Value);
            }

			if (priceFrom != null)
			{
				 query = query.Where(x => x.Price >= priceFrom.Value);
			}

			if (priceTo != null)
			{
				 query = query.Where(x => x.Price <= priceTo.Value);
			}

			if (kilometersFrom != null)
			{
				 query = query.Where(x => x.Kilometers >= kilometersFrom.Value);
			}

			if (kilometersTo != null)
			{
				 query = query.Where(x => x.Kilometers <= kilometersTo.Value);
			}


            // Sorts through the navigation properties by loading destination name, then by
            // unloading destination name.
            query = query.OrderBy(x => x.LoadingDestination.DestinationName).ThenBy(x => x.UnloadingDestination.DestinationName);
            return new PagedList<TransportDestinationPrice>(query, pageIndex, pageSize);
        }


        /// <summary>
        /// Clears the same shared price pattern as plain prices, so cached plain prices are dropped
        /// too.
        /// </summary>
        public void InsertTransportDestinationCityPrice(TransportDestinationCityPrice transportDestinationCityPrice)
        {
            if (transportDestinationCityPrice == null)
                throw new ArgumentNullException(nameof(transportDestinationCityPrice));

            transportDestinationCityPrice.CreatedOn = DateTime.Now;

            _transportDestinationCityPriceRepository.Insert(transportDestinationCityPrice);

            //event notification
            _eventPublisher.EntityInserted(transportDestinationCityPrice);

            //cache
            _cacheManager.RemoveByPattern(TDP_PATTERN_KEY);
        }

        public void UpdateTransportDestinationCityPrice(TransportDestinationCityPrice transportDestinationCityPrice)
        {
            if (transportDestinationCityPrice == null)
                throw new ArgumentNullException(nameof(transportDestinationCityPrice));

            transportDestinationCityPrice.UpdatedOn = DateTime.Now;

            _transportDestinationCityPriceRepository.Update(transportDestinationCityPrice);

            //event notification
            _eventPublisher.EntityUpdated(transportDestinationCityPrice);

            //cache
            _cacheManager.RemoveByPattern(TDP_PATTERN_KEY);
        }

        /// <summary>
        /// As with plain prices, the soft path only sets IsDeleted and updates, with no event and
        /// no cache removal.
        /// </summary>
        public void DeleteTransportDestinationCityPrice(TransportDestinationCityPrice transportDestinationCityPrice, bool isHardDelete = false)
        {
            if (transportDestinationCityPrice == null)
                throw new ArgumentNullException(nameof(transportDestinationCityPrice));

            if (!isHardDelete)
            {
                transportDestinationCityPrice.IsDeleted = true;
                _transportDestinationCityPriceRepository.Update(transportDestinationCityPrice);
            }
            else
            {
                _transportDestinationCityPriceRepository.Delete(transportDestinationCityPrice);

                //event notification
                _eventPublisher.EntityDeleted(transportDestinationCityPrice);

                //cache
                _cacheManager.RemoveByPattern(TDP_PATTERN_KEY);
            }
        }

        /// <summary>
        /// Uses the "city-id-" key so a city price and a plain price with the same id never share a
        /// cache entry.
        /// </summary>
        public TransportDestinationCityPrice GetTransportDestinationCityPriceById(int transportDestinationCityPriceId)
        {
            if (transportDestinationCityPriceId <= 0)
                return null;

            string key = string.Format(TDCP_BY_ID_KEY, transportDestinationCityPriceId);
            return _cacheManager.Get(key, () =>
            {
                return _transportDestinationCityPriceRepository.GetById(transportDestinationCityPriceId);
            });
        }

        /// <summary>
        /// The filters on destination, carrier and city apply for any non-null value, including
        /// zero. Price and kilometre bounds are inclusive.
        /// </summary>
        public IPagedList<TransportDestinationCityPrice> GetAllTransportDestinationCityPrices(int? transportDestinationId = null, int? cityId = null,
            int? carrierId = null, decimal? priceFrom = null,
            decimal? priceTo = null, int? kilometersFrom = null, int? kilometersTo = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportDestinationCityPriceRepository.Table;

            if (!showDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }

            if (transportDestinationId != null)
            {
                query = query.Where(x => x.TransportDestinationId == transportDestinationId.Value);
            }

            if (carrierId != null)
            {
                query = query.Where(x => x.CarrierId == carrierId.Value);
            }

            if (cityId != null)
            {
                query = query.Where(x => x.CityId == cityId.Value);
            }

			if (priceFrom != null)
			{
				 query = query.Where(x => x.Price >= priceFrom.Value);
			}

			if (priceTo != null)
			{
				 query = query.Where(x => x.Price <= priceTo.Value);
			}

			if (kilometersFrom != null)
			{
				 query = query.Where(x => x.Kilometers >= kilometersFrom.Value);
			}

			if (kilometersTo != null)
			{
				 query = query.Where(x => x.Kilometers <= kilometersTo.Value);
			}


            // Ordered only by the destination's name, so rows for the same destination have no
            // defined order between them across pages.
            query = query.OrderBy(x => x.TransportDestination.DestinationName);
            return new PagedList<TransportDestinationCityPrice>(query, pageIndex, pageSize);
        }

        #endregion
    }
}
