using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Services.Users
{
    /// <summary>
    /// Represents a driver service
    /// </summary>
    public partial class DriverService : IDriverService
    {
        #region Constants

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : driver id
        /// </remarks>
        private const string DRIVER_BY_ID_KEY = "TMS.Driver.id-{0}";

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : user id
        /// </remarks>
        private const string DRIVER_BY_USER_ID_KEY = "TMS.Driver.UserId-{0}";
        /// <summary>
        /// This prefix matches both the id key and the user id key, so removing by it clears every
        /// cached driver lookup at once.
        /// </summary>
        private const string DRIVER_PATTERN_KEY = "TMS.Driver.";

    #endregion

    #region Fields

    /// <summary>
    /// The repository is the only store written; the cache is refreshed by clearing the driver
    /// prefix after each write.
    /// </summary>
    private readonly IRepository<Driver> _driverRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IUserService _userService;

        #endregion

        #region Ctor

        public DriverService(
            IRepository<Driver> driverRepository,
            ICacheManager cacheManager,
            IUserService userService)
        {
            this._driverRepository = driverRepository;
            this._cacheManager = cacheManager;
            this._userService = userService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a driver
        /// </summary>
        /// <param name="driver">Driver</param>
        public virtual void InsertDriver(Driver driver)
        {

            if (driver == null)
                throw new ArgumentNullException("driver");

            // CreatedOn uses local server time, not UTC, so comparisons must use the same clock.
            driver.CreatedOn = DateTime.Now;
            _driverRepository.Insert(driver);

            // The cache is cleared after the insert so a lookup by user id that cached a null
            // earlier sees the new driver.
            _cacheManager.RemoveByPattern(DRIVER_PATTERN_KEY);
        }

        /// <summary>
        /// Updates a driver
        /// </summary>
        /// <param name="driver">Driver</param>
        public virtual void UpdateDriver(Driver driver)
        {
            if (driver == null)
                throw new ArgumentNullException("driver");

            // UpdatedOn uses local server time, matching CreatedOn.
            driver.UpdatedOn = DateTime.Now;
            _driverRepository.Update(driver);

            // Both id and user id entries are cleared, since an update may change UserId and leave
            // the old user key pointing at a stale driver.
            _cacheManager.RemoveByPattern(DRIVER_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes the driver
        /// </summary>
        /// <param name="driver">The driver</param>
        /// <param name="deleteUser">Whether to delete any associated users</param>
        public virtual void DeleteDriver(Driver driver, bool deleteUser = true)
        {
            if (driver == null)
                throw new ArgumentNullException("driver");

            // The linked user is deleted first with the flag set to false, and driver.User must be
            // loaded or the user service receives null.
            if (deleteUser)
                this._userService.DeleteUser(driver.User, false);

            _driverRepository.Delete(driver);

            // The cache is cleared after both deletes so neither key keeps returning the removed
            // driver.
            _cacheManager.RemoveByPattern(DRIVER_PATTERN_KEY);
        }

        #endregion

        #region Driver

        /// <summary>
        /// Gets a driver
        /// </summary>
        /// <param name="driverId">Driver identifier</param>
        /// <returns></returns>
        public virtual Driver GetDriverById(int driverId)
        {
            // Ids of zero or less return null without touching the cache or the database.
            if (driverId <= 0)
                return null;

            //caching
            string key = string.Format(DRIVER_BY_ID_KEY, driverId);

            // The factory runs only on a cache miss, and a null result for an unknown id may be
            // cached too until the next write.
            return _cacheManager.Get(key, () => _driverRepository.GetById(driverId));
        }

        /// <summary>
        /// Gets a driver by the user id
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <returns></returns>
        public virtual Driver GetDriverByUserId(int userId)
        {
            // User ids of zero or less return null without a cache entry.
            if (userId <= 0)
                return null;

            //caching
            string key = string.Format(DRIVER_BY_USER_ID_KEY, userId);

            // If several drivers share a UserId, the first row the database returns is cached, and
            // it is not ordered.
            return _cacheManager.Get(key, () => _driverRepository.Table.FirstOrDefault(x => x.UserId == userId));
        }

        /// <summary>
        /// Gets drivers
        /// </summary>
        /// <param name="genderId">gender Identifier</param>
        /// <param name="birthDateFrom">BirthDate from filter</param>
        /// <param name="birthDateTo">BirthDate to filter</param>
        /// <param name="registryNumber">Filter by registry number filter</param>
        /// <param name="licenseNumber">Filter by license number</param>
        /// <param name="licenseType">Filter by license type</param>
        /// <param name="srcType">Filter by SRC type</param>
        /// <param name="srcDateFrom">SRC date from filter</param>
        /// <param name="srcDateTo">SRC date to filter</param>
        /// <param name="psychotechniqueDateFrom">Filter by psychotechnique date from </param>
        /// <param name="psychotechniqueDateTo">Filter by psychotechnique date to </param>
        /// <param name="psychotechniqueEndDateFrom">Filter by psychotechnique end date from</param>
        /// <param name="psychotechniqueEndDateTo">Filter by psychotechnique end date to</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Drivers</returns>
        public virtual IPagedList<Driver> GetDrivers(
            int? genderId = null,
            DateTime? birthDateFrom = null,
            DateTime? birthDateTo = null,
            string registryNumber = null,
            string licenseNumber = null,
            string licenseType = null,
            string srcType = null,
            DateTime? srcDateFrom = null,
            DateTime? srcDateTo = null,
            DateTime? psychotechniqueDateFrom = null,
            DateTime? psychotechniqueDateTo = null,
            DateTime? psychotechniqueEndDateFrom = null,
            DateTime? psychotechniqueEndDateTo = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // Filters build onto one IQueryable, so the whole query, including paging, runs in the
            // database.
            var query = _driverRepository.Table;

            // Each filter applies only when its argument is set, and all set filters are combined
            // with AND.
            if (genderId.HasValue)
                query = query.Where(x => x.GenderId == genderId);

            // Date bounds are inclusive; a bound with a time part, such as 2020-01-01 00:00,
            // leaves out later times that same day.
            if (birthDateFrom.HasValue)
                query = query.Where(x => x.Birthdate >= birthDateFrom);

            if (birthDateTo.HasValue)
                query = query.Where(x => x.Birthdate <= birthDateTo);

            // Text filters match substrings, and whitespace-only input is treated as no filter.
            if (!string.IsNullOrWhiteSpace(registryNumber))
                query = query.Where(x => x.RegistryNumber.Contains(registryNumber));

            if (!string.IsNullOrWhiteSpace(licenseNumber))
                query = query.Where(x => x.LicenceNumber.Contains(licenseNumber));

            if (!string.IsNullOrWhiteSpace(licenseType))
                query = query.Where(x => x.LicenceType.Contains(licenseType));

            if (!string.IsNullOrWhiteSpace(srcType))
                query = query.Where(x => x.SRCType.Contains(srcType));

            if (srcDateFrom.HasValue)
                query = query.Where(x => x.SRCDate >= srcDateFrom);

            if (srcDateTo.HasValue)
                query = query.Where(x => x.SRCDate <= srcDateTo);

            if (psychotechniqueDateFrom.HasValue)
                query = query.Where(x => x.PsychotechniqueDate >= psychotechniqueDateFrom);

            if (psychotechniqueDateTo.HasValue)
                query = query.Where(x => x.PsychotechniqueDate <= psychotechniqueDateTo);

            if (psychotechniqueEndDateFrom.HasValue)
                query = query.Where(x => x.PsychotechniqueEndDate >= psychotechniqueEndDateFrom);

            if (psychotechniqueEndDateTo.HasValue)
                query = query.Where(x => x.PsychotechniqueEndDate <= psychotechniqueEndDateTo);

            // Order by driver name (full)
            query = query.OrderBy(x => x.User.FirstName + " " + x.User.LastName);

            // An ordered query is needed before paging, since Entity Framework refuses Skip on an
            // unordered query; the defaults of index 0 and int.MaxValue return all rows in one
            // page.
            var driver = new PagedList<Driver>(query, pageIndex, pageSize);
            return driver;
        }

        #endregion

    }
}
