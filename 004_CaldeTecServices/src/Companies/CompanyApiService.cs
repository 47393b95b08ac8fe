/*
 * Manages stored company API records through a repository and caches lookups of single records by
 * id. Insert, update and hard delete each write to the repository and then remove cache entries by
 * the shared "TMS.CompanyApi." pattern, so a later GetCompanyApiById reloads from the repository.
 * Soft delete only flags the record and goes through the update path, which also stamps UpdatedOn
 * and clears the cache. Listing builds a filtered query on the repository table and pages it,
 * without going through the cache.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Companies;
using System;
using System.Linq;

namespace CaldeTec.Services.Companies
{
    /// <summary>
    /// Company Api service
    /// </summary>
    public class CompanyApiService : ICompanyApiService
    {
        #region Constants
        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : Company Api Id
        /// </remarks>
        private const string COMPANY_API_BY_ID_KEY = "TMS.CompanyApi.id-{0}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string COMPANY_API_PATTERN_KEY = "TMS.CompanyApi.";
        #endregion

        #region Fields
        private readonly IRepository<CompanyApi> _companyApiRepository;
        private readonly ICacheManager _cacheManager;
        #endregion

        #region Ctor
        public CompanyApiService(IRepository<CompanyApi> companyApiRepository, ICacheManager cacheManager)
        {
            _companyApiRepository = companyApiRepository;
            _cacheManager = cacheManager;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Insert a Api
        /// </summary>
        /// <param name="companyApi">Api</param>
        public void InsertCompanyApi(CompanyApi companyApi)
        {
            if (companyApi == null)
            {
                throw new ArgumentNullException("companyApi");
            }

            // CreatedOn is set here and overwrites any value the caller gave; it uses local time
            // from DateTime.Now.
            companyApi.CreatedOn = DateTime.Now;

            _companyApiRepository.Insert(companyApi);

            // The cache is cleared after the write; the pattern is a prefix of every by-id key,
            // for example "TMS.CompanyApi.id-7".
            _cacheManager.RemoveByPattern(COMPANY_API_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the Api
        /// </summary>
        /// <param name="companyApi">Api</param>
        public void UpdateCompanyApi(CompanyApi companyApi)
        {
            if (companyApi == null)
            {
                throw new ArgumentNullException("companyApi");
            }

            companyApi.UpdatedOn = DateTime.Now;
            _companyApiRepository.Update(companyApi);

            _cacheManager.RemoveByPattern(COMPANY_API_PATTERN_KEY);
        }

        /// <summary>
        /// Delete Api
        /// </summary>
        /// <param name="companyApi">Api</param>
        /// <param name="isHardDelete">If false; soft-delete</param>
        public void DeleteCompanyApi(CompanyApi companyApi, bool isHardDelete = false)
        {
            if (companyApi == null)
            {
                throw new ArgumentNullException("companyApi");
            }

            // The default soft delete keeps the row, which then shows in GetCompanyApis only when
            // showDeleted is true.
            if (!isHardDelete)
            {
                companyApi.IsDeleted = true;
                // Going through UpdateCompanyApi sets UpdatedOn and clears the cache, so the next
                // by-id lookup sees the IsDeleted flag.
                UpdateCompanyApi(companyApi);
            }
            else
            {
                _companyApiRepository.Delete(companyApi);
                // This branch clears the cache itself because it does not pass through
                // UpdateCompanyApi.
                _cacheManager.RemoveByPattern(COMPANY_API_PATTERN_KEY);
            }
        }

        /// <summary>
        /// Gets Api by Api identifier
        /// </summary>
        /// <param name="companyApiId">Api identifier</param>
        /// <returns>Api</returns>
        public CompanyApi GetCompanyApiById(int companyApiId)
        {
            // Zero and negative ids return null without touching the cache or the repository.
            if (companyApiId <= 0)
                return null;

            string key = string.Format(COMPANY_API_BY_ID_KEY, companyApiId);
            // The lambda loads the record from the repository when the cache manager needs a value
            // for this key; for id 7 the key is "TMS.CompanyApi.id-7".
            return _cacheManager.Get(key, () =>
            {
                return _companyApiRepository.GetById(companyApiId);
            });
        }



        /// <summary>
        /// Gets Apis
        /// </summary>
        /// <param name="companyId">The company identifier; pass null to load all records</param>
        /// <param name="showDeleted">A value indicating whether to show deleted records</param>
        /// <returns>Apis</returns>
        public IPagedList<CompanyApi> GetCompanyApis(int? companyId = null, string apiName = null, string apiCustomerCode = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _companyApiRepository.Table;
            // Each filter narrows the same query, so all given filters combine as AND conditions.
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            // A null companyId skips this filter and returns records for every company.
            if (companyId.HasValue)
                query = query.Where(x => x.CompanyId == companyId);

            // A blank or whitespace-only name is ignored; any other value is matched as a
            // substring of ApiName.
            if (!string.IsNullOrWhiteSpace(apiName))
                query = query.Where(x => x.ApiName.Contains(apiName));

            if (!string.IsNullOrWhiteSpace(apiCustomerCode))
                query = query.Where(x => x.ApiCustomerCode.Contains(apiCustomerCode));

            // Sorting by ApiName before paging gives the pages a fixed order, so page 1 continues
            // where page 0 ends.
            query = query.OrderBy(x => x.ApiName);

            //paging  
            return new PagedList<CompanyApi>(query, pageIndex, pageSize);
        }
        #endregion
    }
}
