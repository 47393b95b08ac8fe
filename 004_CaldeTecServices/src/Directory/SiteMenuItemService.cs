/*
 * Stores site menu items through a repository and caches single-item lookups by id. Each insert,
 * update or delete asks the cache manager to remove entries under the "TMS.SiteMenuItem." prefix.
 * That prefix is also the start of every by-id key, so a changed item is read from the repository
 * again on its next GetSiteMenuItemById call. Listing goes straight to the repository and returns
 * one level of the menu tree per call, chosen by parent id.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Services.Events;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Caching;

namespace CaldeTec.Services.Directory
{
    public class SiteMenuItemService : ISiteMenuItemService
    {
        #region Fields
        /// <summary>
        /// Id 12 gives "TMS.SiteMenuItem.id-12", which begins with SMI_PATTERN_KEY, so any write
        /// evicts it.
        /// </summary>
        private const string SMI_BY_ID_KEY = "TMS.SiteMenuItem.id-{0}";
        private const string SMI_PATTERN_KEY = "TMS.SiteMenuItem.";

        private readonly IRepository<SiteMenuItem> _siteMenuItemRepository;
        private readonly ICacheManager _cacheManager;
        #endregion
        #region Ctor
        public SiteMenuItemService(IRepository<SiteMenuItem> siteMenuItemRepository, 
            ICacheManager cacheManager)
        {
            this._siteMenuItemRepository = siteMenuItemRepository;
            this._cacheManager = cacheManager;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Inserts a sitemenuitem
        /// </summary>
        /// <param name="siteMenuItem">SiteMenuItem</param>
        public  void InsertSiteMenuItem(SiteMenuItem siteMenuItem)
        {
            // A null item throws before the repository write and the cache eviction.
            if (siteMenuItem == null)
                throw new ArgumentNullException("siteMenuItem");

            // If Insert throws, the cache is left untouched.
            _siteMenuItemRepository.Insert(siteMenuItem);

            //cache
            _cacheManager.RemoveByPattern(SMI_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the SiteMenuItem
        /// </summary>
        /// <param name="siteMenuItem">SiteMenuItem</param>
        public  void UpdateSiteMenuItem(SiteMenuItem siteMenuItem)
        {
            if (siteMenuItem == null)
                throw new ArgumentNullException("siteMenuItem");

            _siteMenuItemRepository.Update(siteMenuItem);

            //cache
            _cacheManager.RemoveByPattern(SMI_PATTERN_KEY);
        }

        /// <summary>
        /// Delete a SiteMenuItem
        /// </summary>
        /// <param name="siteMenuItem">siteMenuItem</param>
        public  void DeleteSiteMenuItem(SiteMenuItem siteMenuItem)
        {
            if (siteMenuItem == null)
                throw new ArgumentNullException("siteMenuItem");

            // After the delete, the cached entry for this id is evicted along with every other key
            // under the prefix.
            _siteMenuItemRepository.Delete(siteMenuItem);

            //cache
            _cacheManager.RemoveByPattern(SMI_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a sitemenuitem
        /// </summary>
        /// <param name="siteMenuItemId">SiteMenuItem identifier</param>
        /// <returns>SiteMenuItem</returns>
        public SiteMenuItem GetSiteMenuItemById(int siteMenuItemId)
        {
            // Ids of zero or below return null and never reach the cache.
            if (siteMenuItemId <= 0)
                return null;

            string key = string.Format(SMI_BY_ID_KEY, siteMenuItemId);
            // The repository is read only when the cache manager invokes this delegate, for a key
            // it does not already hold.
            return _cacheManager.Get(key, () =>
            {
                return _siteMenuItemRepository.GetById(siteMenuItemId);
            });
        }

        /// <summary>
        /// Gets all sitemenuitems
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="showVisible"></param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>SiteMenuItems</returns>
        public  IPagedList<SiteMenuItem> GetSiteMenuItems(int? parentId = null, bool showVisible = true, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _siteMenuItemRepository.Table;
            // With showVisible true only visible items are returned; false returns visible and
            // hidden items alike.
            if (showVisible)
                query = query.Where(x => x.Visible);

            // A parentId returns that parent's children. Null returns top-level items, those with
            // no ParentId, so no single call returns the whole tree.
            if (parentId.HasValue)
                query = query.Where(x => x.ParentId == parentId);
            else
                query = query.Where(x => !x.ParentId.HasValue);

            // After the parent filter every row shares one ParentId, so DisplayOrder is what
            // orders the results.
            query = query.OrderBy(x => x.ParentId).ThenBy(x => x.DisplayOrder);

            return new PagedList<SiteMenuItem>(query, pageIndex, pageSize);
        }
        #endregion

    }
}
