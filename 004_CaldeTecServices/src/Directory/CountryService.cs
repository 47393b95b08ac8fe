/*
 * Reads and writes Country records through a repository, caches single-country lookups and
 * announces each write through the event publisher. Insert, update and delete each persist first,
 * then clear every cached entry under the country key prefix, then publish the matching entity
 * event, so handlers run after the cache has been cleared. Only GetCountryById reads through the
 * cache. The ISO-code, geoname, id-list and paged lookups query the repository table directly. Get
 * returns a query that has not run yet, so callers can add their own filters before it executes.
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
    /// Country service
    /// </summary>
    public class CountryService : ICountryService
    {
        #region Constants

        /// <summary>
        /// Cache key for one country; for example, id 7 gives "TMS.country.id-7".
        /// </summary>
        private const string COUNTRIES_BY_ID_KEY = "TMS.country.id-{0}";
        /// <summary>
        /// Every key built from COUNTRIES_BY_ID_KEY starts with this prefix, so passing it to
        /// RemoveByPattern after a write covers all cached single-country entries.
        /// </summary>
        private const string COUNTRIES_PATTERN_KEY = "TMS.country.";

        #endregion

        #region Fields

        private readonly IRepository<Country> _countryRepository;
        private readonly IEventPublisher _eventPublisher;
        private readonly ICacheManager _cacheManager;

        #endregion
        #region Ctor

        public CountryService(ICacheManager cacheManager,
            IRepository<Country> countryRepository,
             IEventPublisher eventPublisher)
        {
            this._cacheManager = cacheManager;
            this._countryRepository = countryRepository;
            this._eventPublisher = eventPublisher;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Inserts a country
        /// </summary>
        /// <param name="country">Country</param>
        public virtual void InsertCountry(Country country)
        {
            if (country == null)
                throw new ArgumentNullException("country");

            // The cache is cleared and the event is raised only after this call returns, so if
            // Insert throws, the cache and subscribers are left untouched.
            _countryRepository.Insert(country);

            //cache
            _cacheManager.RemoveByPattern(COUNTRIES_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityInserted(country);
        }

        /// <summary>
        /// Updates a country
        /// </summary>
        /// <param name="country">Country</param>
        public virtual void UpdateCountry(Country country)
        {
            if (country == null)
                throw new ArgumentNullException("country");

            // Same order as insert: repository first, then the cache clear, then EntityUpdated.
            _countryRepository.Update(country);

            //cache
            _cacheManager.RemoveByPattern(COUNTRIES_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityUpdated(country);
        }

        /// <summary>
        /// Deletes a country
        /// </summary>
        /// <param name="country">Country</param>
        public virtual void DeleteCountry(Country country)
        {
            if (country == null)
                throw new ArgumentNullException("country");

            _countryRepository.Delete(country);

            //cache
            _cacheManager.RemoveByPattern(COUNTRIES_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityDeleted(country);
        }

        /// <summary>
        /// Gets a country 
        /// </summary>
        /// <param name="countryId">Country identifier</param>
        /// <returns>Country</returns>
        public virtual Country GetCountryById(int countryId)
        {
            // Ids of zero or below mean no country and never reach the cache or the repository.
            if (countryId <= 0)
                return null;

            string key = string.Format(COUNTRIES_BY_ID_KEY, countryId);
            // On a cache miss the lambda loads the row from the repository. The entry is keyed by
            // id, so a later write clears it through the shared prefix.
            return _cacheManager.Get(key, () => _countryRepository.GetById(countryId));
        }

        /// <summary>
        /// Gets a country collection by identifiers
        /// </summary>
        /// <param name="countryIds">Country identifiers</param>
        /// <returns>Country collection</returns>
        public virtual IList<Country> GetCountriesByIds(int[] countryIds)
        {
            // Null or empty input returns a new empty list rather than null.
            if (countryIds == null || countryIds.Length == 0)
                return new List<Country>();

            // Contains on the id array becomes a single set query, and the database returns
            // matches in its own order.
            var query = from c in _countryRepository.Table
                        where countryIds.Contains(c.Id)
                        select c;
            var countries = query.ToList();
            //sort by passed identifiers
            var sortedCountries = new List<Country>();
            // Rebuilds the result in the caller's order. For example, ids [5, 2, 9] with rows only
            // for 2 and 5 give [5, 2]. An id with no row is skipped, and a repeated id adds the
            // same country again.
            foreach (int id in countryIds)
            {
                var country = countries.Find(x => x.Id == id);
                if (country != null)
                    sortedCountries.Add(country);
            }
            return sortedCountries;
        }

        /// <summary>
        /// Gets a country by two letter ISO code
        /// </summary>
        /// <param name="twoLetterIsoCode">Country two letter ISO code</param>
        /// <returns>Country</returns>
        public virtual Country GetCountryByTwoLetterIsoCode(string twoLetterIsoCode)
        {
            // A null or empty code returns null without a query. Otherwise the first country whose
            // TwoLetterIsoCode equals the argument is returned, without going through the cache.
            if (string.IsNullOrEmpty(twoLetterIsoCode))
                return null;

            var query = from c in _countryRepository.Table
                        where c.TwoLetterIsoCode == twoLetterIsoCode
                        select c;
            var country = query.FirstOrDefault();
            return country;
        }

        /// <summary>
        /// Gets a country by geoname identifier
        /// </summary>
        /// <param name="geonameId">geoname identifier</param>
        /// <returns>Country</returns>
        public Country GetCountryByGeonameId(int geonameId)
        {
            // Non-positive ids return null. Like the ISO lookup, this query does not use the
            // cache.
            if (geonameId <= 0)
                return null;

            var query = from c in _countryRepository.Table
                        where c.geonameid == geonameId
                        select c;
            var country = query.FirstOrDefault();
            return country;
        }

        /// <summary>
        /// Gets all countries
        /// </summary>
        /// <param name="searchName">Search by country name</param>
        /// <param name="showActive">A value indicating whether to show only active records</param>
        /// <returns>Countries</returns>
        public virtual IPagedList<Country> GetAllCountries(string searchName = "", bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _countryRepository.Table;
            // With showActive true (the default), inactive countries are filtered out; false
            // returns both.
            if (showActive)
                query = query.Where(x => x.IsActive);
            if (!String.IsNullOrWhiteSpace(searchName))
            {
                // Substring match on CountryName. A blank or whitespace searchName adds no filter.
                query = query.Where(x => x.CountryName.Contains(searchName));
            }
            // Ordering by name before building the PagedList gives every page a fixed order. With
            // the default pageSize of int.MaxValue, one page holds all matches.
            query = query.OrderBy(c => c.CountryName);
            var countries = new PagedList<Country>(query, pageIndex, pageSize);
            return countries;
        }

        /// <summary>
        /// Gets countries
        /// </summary>
        /// <param name="filter">filter</param> 
        public IQueryable<Country> Get(System.Linq.Expressions.Expression<Func<Country, bool>> filter = null)
        {
            // Without a filter the whole table is returned as a query, and nothing runs until the
            // caller enumerates it.
            if (filter != null)
            {
                return _countryRepository.Table.Where(filter);
            }
            return _countryRepository.Table;
        }

        #endregion
    }
}
