/*
 * Declares insert, update, delete and id lookup for SiteMenuItem records, plus a paged listing
 * with an optional parentId and a showVisible flag that defaults to true.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;

namespace CaldeTec.Services.Directory
{
    public interface ISiteMenuItemService
    {
        void InsertSiteMenuItem(SiteMenuItem siteMenuItem);

        void UpdateSiteMenuItem(SiteMenuItem siteMenuItem);

        void DeleteSiteMenuItem(SiteMenuItem siteMenuItem);

        SiteMenuItem GetSiteMenuItemById(int siteMenuItemId);

        IPagedList<SiteMenuItem> GetSiteMenuItems(int? parentId = null, bool showVisible = true, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
