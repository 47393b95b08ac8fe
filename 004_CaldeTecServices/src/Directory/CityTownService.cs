/*
 * Provides create, update, delete and lookup operations for City and Town entities over two
 * repositories, with one cache manager and one event publisher shared by both halves. Each write
 * goes to the repository first, then asks the cache manager to remove entries under the
 * "TMS.cities." or "TMS.towns." prefix, then publishes an inserted, updated or deleted event. If
 * the repository call throws, neither the eviction nor the event happens. Reads query the
 * repositories directly: single lookups return null for non-positive ids or blank codes, and list
 * methods build IQueryable filters that are paged or returned for the caller to compose. Town
 * listing reuses the city lookup to resolve its city filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Events;

namespace CaldeTec.Services.Directory
{
    /// <summary>
    /// City/Town service.
    /// </summary>
    public class CityTownService : ICityTownService
    {
        #region Constants

        private const string CITIES_ALL_KEY = "TMS.cities.all-{0}";
        /// <summary>
        /// Prefix passed to RemoveByPattern after every city write; it is also the start of any key
        /// formatted from CITIES_ALL_KEY.
        /// </summary>
        private const string CITIES_PATTERN_KEY = "TMS.cities.";
        private const string TOWNS_ALL_KEY = "TMS.towns.all-{0}";
        /// <summary>
        /// Prefix passed to RemoveByPattern after every town write; it is also the start of any key
        /// formatted from TOWNS_ALL_KEY.
        /// </summary>
        private const string TOWNS_PATTERN_KEY = "TMS.towns.";

        #endregion
        #region Fields

        private readonly IRepository<City> _cityRepository;
        private readonly IRepository<Town> _townRepository;
        private readonly IEventPublisher _eventPublisher;
        private readonly ICacheManager _cacheManager;

        #endregion
        #region Ctor

        public CityTownService(IRepository<City> cityRepository,
            IRepository<Town> townRepository,
            IEventPublisher eventPublisher,
            ICacheManager cacheManager)
        {
            _cityRepository = cityRepository;
            _townRepository = townRepository;
            _eventPublisher = eventPublisher;
            _cacheManager = cacheManager;
        }

        #endregion
        #region Methods


        #region City
        /// <summary>
        /// Inserts a city
        /// </summary>
        /// <param name="city">City</param>
        public virtual void InsertCity(City city)
        {
            // A null city throws before any repository, cache or event call, so nothing is
            // written, evicted or published.
            if (city == null)
                throw new ArgumentNullException("city");

            // Persist first; if Insert throws, the cache eviction and the event below are skipped.
            _cityRepository.Insert(city);

            //cache
            _cacheManager.RemoveByPattern(CITIES_PATTERN_KEY);

            // Published only after both the insert and the cache eviction have completed.
            _eventPublisher.EntityInserted(city);
        }

        /// <summary>
        /// Updates the city
        /// </summary>
        /// <param name="city">city</param>
        public virtual void UpdateCity(City city)
        {
            // Same guard as InsertCity: a null argument stops the call before the repository is
            // touched.
            if (city == null)
                throw new ArgumentNullException("city");

            _cityRepository.Update(city);

            //cache
            _cacheManager.RemoveByPattern(CITIES_PATTERN_KEY);

            // Raised after the cache eviction, so it fires only when Update did not throw.
            _eventPublisher.EntityUpdated(city);
        }

        /// <summary>
        /// Delete a city
        /// </summary>
        /// <param name="city">City</param>
        public virtual void DeleteCity(City city)
        {
            if (city == null)
                throw new ArgumentNullException("city");

            // Whether this removes the row or only marks it is up to the repository; no IsDeleted
            // flag is set here.
            _cityRepository.Delete(city);

            //cache
            _cacheManager.RemoveByPattern(CITIES_PATTERN_KEY);

            _eventPublisher.EntityDeleted(city);
        }

        /// <summary>
        /// Gets a city
        /// </summary>
        /// <param name="cityId">City identifier</param>
        /// <returns>City</returns>
        public virtual City GetCityById(int cityId)
        {
            // Ids of zero or below return null without touching the repository.
            if (cityId <= 0)
                return null;

            return _cityRepository.GetById(cityId);
        }

        /// <summary>
        /// Gets a city
        /// </summary>
        /// <param name="cityCode">City code</param>
        /// <returns>City</returns>
        public virtual City GetCityByCode(string cityCode)
        {
            // Null, empty or whitespace-only codes return null without a query.
            if (string.IsNullOrWhiteSpace(cityCode))
                return null;

            // Left-pads short codes with zeros to three characters: "5" becomes "005", "42"
            // becomes "042", and "123" or "1234" pass through unchanged. The input is not trimmed,
            // so " 5" has length 2 and becomes "0 5".
            string _cityCode = cityCode.Length < 3 ? cityCode.Length < 2 ? string.Format("00{0}", cityCode) : string.Format("0{0}", cityCode) : cityCode;

            var query = from c in _cityRepository.Table
                        where c.CityCode == _cityCode
                        select c;
            // Returns the first matching city or null; the query has no ordering, so if several
            // cities share a code, which one comes back is not fixed.
            var city = query.FirstOrDefault();
            return city;
        }

        /// <summary>
        /// Gets list of cities
        /// </summary>
        /// <param name="cityCode">City code</param>
        /// <returns>Cities</returns>
        public virtual List<City> GetCitiesByCode(string cityCode)
        {
            // A blank code returns null here, not an empty list, so callers must check for null.
            if (string.IsNullOrWhiteSpace(cityCode))
                return null;

            // Same three-character zero padding as GetCityByCode, so both methods look for the
            // same stored code for a given input.
            string _cityCode = cityCode.Length < 3 ? cityCode.Length < 2 ? string.Format("00{0}", cityCode) : $"0{cityCode}" : cityCode;

            var query = from c in _cityRepository.Table
                        where c.CityCode == _cityCode
                        select c;
            // Returns every city with the padded code; a code with no match gives an empty list.
            var city = query.ToList();
            return city;
        }

        /// <summary>
        /// Gets a city
        /// </summary>
        /// <param name="Id">Integration identifier</param>
        /// <returns>City</returns>
        public virtual City GetCityByIntegrationId(int Id)
        {
            // Non-positive integration ids return null without a query.
            if (Id <= 0)
                return null;

            var query = from c in _cityRepository.Table
                        where c.IntegrationId == Id
                        select c;
            // The first row with this IntegrationId, or null; the query has no ordering to pick
            // among duplicates.
            var city = query.FirstOrDefault();
            return city;
        }

        /// <summary>
        /// Gets cities by identifier
        /// </summary>
        /// <param name="cityIds">City identifiers</param>
        /// <returns>Cities</returns>
        public IList<City> GetCitiesByIds(int[] cityIds)
        {
            // Null or empty input returns a new empty list rather than null, and no query is run.
            if (cityIds == null || cityIds.Length == 0)
                return new List<City>();

            // All matching rows are fetched in one query; their order from the database is not
            // relied on.
            var query = from c in _cityRepository.Table
                        where cityIds.Contains(c.Id)
                        select c;
            var cities = query.ToList();
            //sort by passed identifiers
            var sortedCategories = new List<City>();
            // Rebuilds the result in the caller's id order. Ids with no row are skipped and
            // repeated ids repeat the city, so ids [7, 3, 9, 7] with rows 3 and 7 give [7, 3, 7].
            // Each Find scans the fetched list, so the cost grows with the number of ids times the
            // number of rows.
            foreach (var id in cityIds)
            {
                var city = cities.Find(x => x.Id == id);
                if (city != null)
                    sortedCategories.Add(city);
            }
            return sortedCategories;
        }

        /// <summary>
        /// Gets a city
        /// </summary>
        /// <param name="geonameId">Geoname identifier</param>
        /// <returns>City</returns>
        public City GetCityByGeonameId(int geonameId)
        {
            // Non-positive geoname ids return null; otherwise the first city whose geonameid
            // matches is returned, or null.
            if (geonameId <= 0)
                return null;

            var query = from c in _cityRepository.Table
                        where c.geonameid == geonameId
                        select c;
            var city = query.FirstOrDefault();
            return city;
        }

        /// <summary>
        /// Gets all cities
        /// </summary>
        /// <returns>Cities</returns>
        public virtual IPagedList<City> GetAllCities(int? countryId = null,
            string cityName = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // Filters are added to the IQueryable and run in the database only when the query is
            // enumerated.
            var query = _cityRepository.Table;
            // A null, zero or negative countryId applies no country filter.
            if (countryId != null && countryId > 0)
                query = query.Where(x => x.CountryId == countryId);

            // Substring match on CityName; case sensitivity follows the database provider.
            if (!String.IsNullOrWhiteSpace(cityName))
                query = query.Where(x => x.CityName.Contains(cityName));

            // Paging needs a fixed order: country, then DisplayOrder, then name. Rows keep the
            // same position across page requests unless they tie on all three keys.
            query = query.OrderBy(x => x.CountryId)
                .ThenBy(x => x.DisplayOrder)
                .ThenBy(x => x.CityName);

            // With the default pageSize of int.MaxValue, every match lands on page 0.
            return new PagedList<City>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Returns an unexecuted query for the caller to compose further; it is neither ordered nor
        /// paged here.
        /// </summary>
        public IQueryable<City> GetCities(System.Linq.Expressions.Expression<Func<City, bool>> filter = null)
        {
            if (filter == null)
            {
                // With no filter, the whole city table is exposed as a query.
                return _cityRepository.Table;
            }

            return _cityRepository.Table.Where(filter);
        }

        #endregion

        #region Towns
        /// <summary>
        /// Inserts a Town
        /// </summary>
        /// <param name="Town">Town</param>
        public void InsertTown(Town town)
        {
            // A null town throws before the repository, cache or event publisher is called.
            if (town == null)
                throw new ArgumentNullException("town");

            // If Insert throws, the town cache is not cleared and no event is published.
            _townRepository.Insert(town);

            //cache
            _cacheManager.RemoveByPattern(TOWNS_PATTERN_KEY);

            _eventPublisher.EntityInserted(town);
        }

        /// <summary>
        /// Updates the Town
        /// </summary>
        /// <param name="Town">Town</param>
        public void UpdateTown(Town town)
        {
            if (town == null)
                throw new ArgumentNullException("town");

            // Same order as UpdateCity: repository, then town cache eviction, then event.
            _townRepository.Update(town);

            //cache
            _cacheManager.RemoveByPattern(TOWNS_PATTERN_KEY);

            _eventPublisher.EntityUpdated(town);
        }

        /// <summary>
        /// Delete a Town
        /// </summary>
        /// <param name="Town">Town</param>
        public void DeleteTown(Town town)
        {
            if (town == null)
                throw new ArgumentNullException("town");

            // Only the town prefix is evicted; cached city entries stay as they are.
            _townRepository.Delete(town);

            //cache
            _cacheManager.RemoveByPattern(TOWNS_PATTERN_KEY);

            _eventPublisher.EntityDeleted(town);
        }

        /// <summary>
        /// Gets a Town
        /// </summary>
        /// <param name="id">Town identifier</param>
        /// <returns>Town</returns>
        public Town GetTownById(int id)
        {
            // Ids of zero or below return null without a repository call.
            if (id <= 0)
                return null;

            return _townRepository.GetById(id);
        }

        /// <summary>
        /// Gets Towns by identifier
        /// </summary>
        /// <param name="townIds">Towns identifiers</param>
        /// <returns>Towns</returns>
        public IList<Town> GetTownsByIds(int[] townIds)
        {
            // Null or empty input returns an empty list, matching GetCitiesByIds.
            if (townIds == null || townIds.Length == 0)
                return new List<Town>();

            var query = from c in _townRepository.Table
                        where townIds.Contains(c.Id)
                        select c;
            var towns = query.ToList();
            //sort by passed identifiers
            var sortedCategories = new List<Town>();
            // Keeps the caller's id order. Missing ids are dropped and duplicate ids repeat the
            // town, traced the same way as in GetCitiesByIds.
            foreach (var id in townIds)
            {
                var town = towns.Find(x => x.Id == id);
                if (town != null)
                    sortedCategories.Add(town);
            }

            return sortedCategories;
        }

        /// <summary>
        /// Gets a Town
        /// </summary>
        /// <param name="geonameId">Geoname identifier</param>
        /// <returns>Town</returns>
        public Town GetTownByGeonameId(int geonameId)
        {
            // Non-positive geoname ids return null; otherwise the first town with that geonameid,
            // or null.
            if (geonameId <= 0)
                return null;

            var query = from t in _townRepository.Table
                        where t.geonameid == geonameId
                        select t;
            var town = query.FirstOrDefault();
            return town;
        }

        /// <summary>
        /// Gets all Towns
        /// </summary>
        /// <returns>Towns</returns>
        public IPagedList<Town> GetAllTowns(int? cityId = null,
            string townName = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            var query = _townRepository.Table;

            // A null, zero or negative cityId skips the city lookup and the filter entirely.
            if (cityId != null && cityId > 0)
            {
                // The requested city's Id is used to filter towns.
                var _city = GetCityById(cityId.Value);
                // When no city is found for the id, no city filter is applied and towns from all
                // cities are returned.
                if (_city != null)
                    query = query.Where(x => x.CityId == _city.Id);
            }

            // Substring match on TownName, applied after the optional city filter.
            if (!String.IsNullOrWhiteSpace(townName))
                query = query.Where(x => x.TownName.Contains(townName));

            // Towns sort by CityId, then name; unlike cities, there is no DisplayOrder key, so
            // towns of the same city are alphabetical.
            query = query.OrderBy(x => x.CityId).ThenBy(x => x.TownName);

            // The default pageSize of int.MaxValue returns all matching towns on page 0.
            return new PagedList<Town>(query, pageIndex, pageSize);
        }
        #endregion

        #endregion
    }
}
