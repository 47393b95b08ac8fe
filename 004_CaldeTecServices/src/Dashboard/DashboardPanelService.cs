using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Dashboard;
using CaldeTec.Data;

namespace CaldeTec.Services.Dashboard
{
    /// <summary>
    /// Dashboard panel service implementation
    /// </summary>
    public class DashboardPanelService : IDashboardPanelService
    {
        #region Constants

        /// <remarks>
        /// {0} : dashboard panel id
        /// </remarks>
        private const string DASHBOARD_PANEL_BY_ID_KEY = "TMS.DashboardPanels.id-{0}";
        /// <summary>
        /// This is a prefix of DASHBOARD_PANEL_BY_ID_KEY, so removing by this pattern drops every
        /// cached panel. Any new panel cache key must start with it too, or panel writes will leave
        /// it stale.
        /// </summary>
        private const string DASHBOARD_PANEL_PATTERN_KEY = "TMS.DashboardPanels.";

        #endregion

        #region Fields

        private readonly IRepository<DashboardPanel> _dashboardPanelRepository;
        private readonly IRepository<DashboardPanelUser> _dashboardPanelUserRepository;
        private readonly ICacheManager _cacheManager;
        private readonly CommonSettings _commonSettings;
        private readonly IDataProvider _dataProvider;
        private readonly IDbContext _dbContext;

        #endregion

        #region Ctor

        public DashboardPanelService(IRepository<DashboardPanel> dashboardPanelRepository,
            IRepository<DashboardPanelUser> dashboardPanelUserRepository,
            ICacheManager cacheManager,
            CommonSettings commonSettings,
            IDataProvider dataProvider,
            IDbContext dbContext)
        {
            this._dashboardPanelRepository = dashboardPanelRepository;
            this._dashboardPanelUserRepository = dashboardPanelUserRepository;
            this._cacheManager = cacheManager;
            this._commonSettings = commonSettings;
            this._dataProvider = dataProvider;
            this._dbContext = dbContext;
        }

        #endregion

        #region Dashboard panel

        /// <summary>
        /// Inserts a dashboard panel
        /// </summary>
        /// <param name="dashboardPanel">Dashboard panel</param>
        public void InsertDashboardPanel(DashboardPanel dashboardPanel)
        {
            if (dashboardPanel == null)
                throw new ArgumentNullException(nameof(dashboardPanel));

            // Any CreatedOn set by the caller is replaced with local server time.
            dashboardPanel.CreatedOn = DateTime.Now;
            _dashboardPanelRepository.Insert(dashboardPanel);
            // The cache is cleared after the write, so the next read by id reloads the changed
            // data.
            _cacheManager.RemoveByPattern(DASHBOARD_PANEL_PATTERN_KEY);
        }

        /// <summary>
        /// Updates a dashboard panel
        /// </summary>
        /// <param name="dashboardPanel">Dashboard panel</param>
        public void UpdateDashboardPanel(DashboardPanel dashboardPanel)
        {
            if (dashboardPanel == null)
                throw new ArgumentNullException(nameof(dashboardPanel));

            // Any UpdatedOn set by the caller is replaced with local server time.
            dashboardPanel.UpdatedOn = DateTime.Now;
            _dashboardPanelRepository.Update(dashboardPanel);
            _cacheManager.RemoveByPattern(DASHBOARD_PANEL_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes a dashboard panel
        /// </summary>
        /// <param name="dashboardPanel">Dashboard panel</param>
        public void DeleteDashboardPanel(DashboardPanel dashboardPanel)
        {
            if (dashboardPanel == null)
                throw new ArgumentNullException(nameof(dashboardPanel));

            _dashboardPanelRepository.Delete(dashboardPanel);
            _cacheManager.RemoveByPattern(DASHBOARD_PANEL_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a dashboard panel
        /// </summary>
        /// <param name="dashboardPanelId">Dashboard panel identifier</param>
        /// <returns>Dashboard panel</returns>
        public DashboardPanel GetDashboardPanelById(int dashboardPanelId)
        {
            // A non-positive id reaches neither the cache nor the repository.
            if (dashboardPanelId <= 0)
                return null;

            var key = string.Format(DASHBOARD_PANEL_BY_ID_KEY, dashboardPanelId);
            // Entries are cached per id and dropped only by the pattern removal in the panel
            // insert, update and delete methods.
            return _cacheManager.Get(key, () =>
            {
                return _dashboardPanelRepository.GetById(dashboardPanelId);
            });
        }

        /// <summary>
        /// Gets dashboard panels by identifiers
        /// </summary>
        /// <param name="dashboardPanelIds">Dashboard panel identifiers</param>
        /// <returns>Dashboard panels</returns>
        public IList<DashboardPanel> GetDashboardPanelsByIds(int[] dashboardPanelIds)
        {
            // A null or empty array gives an empty list, never null. This lookup bypasses the
            // cache and returns rows in no set order; duplicate ids still yield each panel once.
            if (dashboardPanelIds == null || dashboardPanelIds.Length == 0)
                return new List<DashboardPanel>();

            return _dashboardPanelRepository.Table
                .Where(x => dashboardPanelIds.Contains(x.Id))
                .ToList();
        }

        /// <summary>
        /// Gets all dashboard panels
        /// </summary>
        /// <param name="panelTitle">Panel title</param>
        /// <param name="showActive">A value indicating whether to show active panels</param>
        /// <param name="isAdminPanel">A value indicating whether to show admin panels</param>
        /// <param name="isUserPanel">A value indicating whether to show user panels</param>
        /// <param name="columns">Number of columns</param>
        /// <param name="isNew">A value indicating whether to show new panels</param>
        /// <param name="isForBroker">A value indicating whether to show panels for brokers</param>
        /// <param name="isForLogisticsCarrier">A value indicating whether to show panels for logistics carriers</param>
        /// <param name="isForShipper">A value indicating whether to show panels for shippers</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Dashboard panels</returns>
        public IPagedList<DashboardPanel> GetAllDashboardPanels(string panelTitle = null,
            bool? showActive = null,
            bool? isAdminPanel = null,
            bool? isUserPanel = null,
            int? columns = null,
            bool? isNew = null,
            bool? isForBroker = null,
            bool? isForLogisticsCarrier = null,
            bool? isForShipper = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            var query = _dashboardPanelRepository.Table;

            // Substring match; a null, empty or whitespace-only title applies no filter.
            if (!string.IsNullOrWhiteSpace(panelTitle))
                query = query.Where(x => x.PanelTitle.Contains(panelTitle));
            if (showActive.HasValue)
                query = query.Where(x => x.IsActive == showActive.Value);
            if (isAdminPanel.HasValue)
                query = query.Where(x => x.IsAdminPanel == isAdminPanel.Value);
            if (isUserPanel.HasValue)
                query = query.Where(x => x.IsUserPanel == isUserPanel.Value);
            // A column count of zero or less applies no filter.
            if (columns.HasValue && columns.Value > 0)
                query = query.Where(x => x.Columns == columns.Value);
            if (isNew.HasValue)
                query = query.Where(x => x.IsNew == isNew.Value);
            if (isForBroker.HasValue)
                query = query.Where(x => x.IsForBroker == isForBroker.Value);
            if (isForLogisticsCarrier.HasValue)
                query = query.Where(x => x.IsForLogisticsCarrier == isForLogisticsCarrier.Value);
            if (isForShipper.HasValue)
                query = query.Where(x => x.IsForShipper == isForShipper.Value);

            // LINQ to Entities needs a sorted query before Skip, which paging relies on. Panels
            // with equal Columns have no fixed order, so they may shift between pages.
            query = query.OrderBy(x => x.Columns);

            // The default pageSize of int.MaxValue returns every match as one page.
            return new PagedList<DashboardPanel>(query, pageIndex, pageSize);
        }

        #endregion

        #region Dashboard panel users

        /// <summary>
        /// Inserts a dashboard panel user
        /// </summary>
        /// <param name="dashboardPanelUser">Dashboard panel user</param>
        public void InsertDashboardPanelUser(DashboardPanelUser dashboardPanelUser)
        {
            if (dashboardPanelUser == null)
                throw new ArgumentNullException(nameof(dashboardPanelUser));

            // This timestamp sets the order in GetAllDashboardPanelUsers. Panel-user writes touch
            // no cache, since nothing for panel users is cached here.
            dashboardPanelUser.CreatedOn = DateTime.Now;
            _dashboardPanelUserRepository.Insert(dashboardPanelUser);
        }

        /// <summary>
        /// Updates a dashboard panel user
        /// </summary>
        /// <param name="dashboardPanelUser">Dashboard panel user</param>
        public void UpdateDashboardPanelUser(DashboardPanelUser dashboardPanelUser)
        {
            if (dashboardPanelUser == null)
                throw new ArgumentNullException(nameof(dashboardPanelUser));

            // Unlike panels, no timestamp is set on update.
            _dashboardPanelUserRepository.Update(dashboardPanelUser);
        }

        /// <summary>
        /// Deletes a dashboard panel user
        /// </summary>
        /// <param name="dashboardPanelUser">Dashboard panel user</param>
        public void DeleteDashboardPanelUser(DashboardPanelUser dashboardPanelUser)
        {
            if (dashboardPanelUser == null)
                throw new ArgumentNullException(nameof(dashboardPanelUser));

            _dashboardPanelUserRepository.Delete(dashboardPanelUser);
        }

        /// <summary>
        /// Gets a dashboard panel user
        /// </summary>
        /// <param name="dashboardPanelUserId">Dashboard panel user identifier</param>
        /// <returns>Dashboard panel user</returns>
        public DashboardPanelUser GetDashboardPanelUserById(int dashboardPanelUserId)
        {
            if (dashboardPanelUserId <= 0)
                return null;

            return _dashboardPanelUserRepository.GetById(dashboardPanelUserId);
        }

        /// <summary>
        /// Gets all dashboard panel users
        /// </summary>
        /// <param name="dashboardPanelId">Dashboard panel Id</param>
        /// <param name="userId">User Id</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Dashboard panel users</returns>
        public IPagedList<DashboardPanelUser> GetAllDashboardPanelUsers(int? dashboardPanelId = null,
            int? userId = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            var query = _dashboardPanelUserRepository.Table;

            // An id of zero or less applies no filter, so listing spans all panels.
            if (dashboardPanelId.HasValue && dashboardPanelId.Value > 0)
                query = query.Where(x => x.DashboardPanelId == dashboardPanelId.Value);

            // A user id of zero or less applies no filter, so listing spans all users.
            if (userId.HasValue && userId.Value > 0)
                query = query.Where(x => x.UserId == userId.Value);

            query = query.OrderBy(x => x.CreatedOn);

            return new PagedList<DashboardPanelUser>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Deletes user dashboard panels
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <returns>Number of deleted record</returns>
        public int DeleteDashboardPanelsByUserId(int userId)
        {
            // Both branches return the number of removed assignments. The stored procedure path
            // depends on the procedure setting the output parameter.
            if (_commonSettings.UseStoredProceduresIfSupported && _dataProvider.StoredProceduredSupported)
            {
                //stored procedures are enabled and supported by the database. 

                #region Stored procedure

                //prepare parameters
                var pUserId = _dataProvider.GetParameter();
                pUserId.ParameterName = "userId";
                pUserId.DbType = DbType.Int32;
                pUserId.Value = userId;

                var pTotalRecords = _dataProvider.GetParameter();
                pTotalRecords.ParameterName = "totalRecords";
                pTotalRecords.DbType = DbType.Int32;
                pTotalRecords.Direction = ParameterDirection.Output;

                _dbContext.ExecuteSqlCommand(
                    "EXEC [SP_DeleteDashboardPanelsByUserId] @userId, @totalRecords", false, 600,
                    pUserId, pTotalRecords);

                // If the procedure leaves the output unset, the result is reported as zero.
                var totalRecords = pTotalRecords.Value != DBNull.Value ? Convert.ToInt32(pTotalRecords.Value) : 0;
                return totalRecords;

                #endregion
            }
            else
            {
                //stored procedures aren't supported. Use LINQ
                #region LINQ

                var dashboardPanelUsers = _dashboardPanelUserRepository.Table
                    .Where(x => x.UserId == userId)
                    .ToList();

                foreach (var dashboardPanelUser in dashboardPanelUsers)
                    DeleteDashboardPanelUser(dashboardPanelUser);

                // The count is of rows loaded, which equals the rows deleted if every delete
                // succeeds.
                return dashboardPanelUsers.Count;

                #endregion
            }
        }

        /// <summary>
        /// Assigns dashboard panels to a user
        /// </summary>
        /// <param name="dashboardPanelIds">Dashboard panel identifiers</param>
        /// <param name="currentUserId">Current user id</param>
        /// <returns>Number of assigned panels</returns>
        public int InsertDashboardPanelsByIds(int[] dashboardPanelIds, int currentUserId)
        {
            // Unlike GetDashboardPanelsByIds, a null or empty array throws here instead of giving
            // an empty result.
            if (dashboardPanelIds == null || dashboardPanelIds.Length == 0)
                throw new ArgumentException(nameof(dashboardPanelIds));

            var result = 0;

            for (var i = 0; i < dashboardPanelIds.Length; i++)
            {
                // The repository is read directly rather than through the panel cache, so IsActive
                // reflects the stored row.
                var dashboardPanel = _dashboardPanelRepository.GetById(dashboardPanelIds[i]);
                // Missing or inactive panels are skipped and not counted. Existing assignments are
                // not checked, so every id inserts a row. For example, ids {3, 3, 7} with 7
                // inactive insert two rows for panel 3 and return 2.
                if (dashboardPanel != null && dashboardPanel.IsActive)
                {
                    var dpu = new DashboardPanelUser()
                    {
                        DashboardPanelId = dashboardPanelIds[i],
                        UserId = currentUserId
                    };
                    InsertDashboardPanelUser(dpu);
                    result++;
                }
            }

            return result;
        }

        #endregion
    }
}
