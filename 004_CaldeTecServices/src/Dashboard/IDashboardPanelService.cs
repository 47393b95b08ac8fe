using CaldeTec.Core;
using CaldeTec.Core.Domain.Dashboard;
using System.Collections.Generic;

namespace CaldeTec.Services.Dashboard
{
    /// <summary>
    /// Manages panels and the DashboardPanelUser links between panels and users.
    /// DeleteDashboardPanelsByUserId and InsertDashboardPanelsByIds act on many links at once and
    /// return an int. GetAllDashboardPanels takes showActive as bool?, unlike the plain bool used
    /// by the other services.
    /// </summary>
    public interface IDashboardPanelService
    {
        /// <summary>
        /// Insert DashboardPanel
        /// </summary>
        void InsertDashboardPanel(DashboardPanel dashboardPanel);

        /// <summary>
        /// Update DashboardPanel
        /// </summary>
        void UpdateDashboardPanel(DashboardPanel dashboardPanel);

        /// <summary>
        /// Delete DashboardPanel
        /// </summary>
        void DeleteDashboardPanel(DashboardPanel dashboardPanel);

        /// <summary>
        /// Get DashboardPanel
        /// </summary>
        DashboardPanel GetDashboardPanelById(int dashboardPanelId);


        /// <summary>
        /// Takes an array of ids and returns an IList, not a paged list.
        /// </summary>
        IList<DashboardPanel> GetDashboardPanelsByIds(int[] dashboardPanelIds);

        /// <summary>
        /// Get All DashboardPanels
        /// </summary>
        IPagedList<DashboardPanel> GetAllDashboardPanels(
            string panelTitle = null,
            bool? showActive = null,
            bool? isAdminPanel = null,
            bool? isUserPanel = null,
            int? columns = null,
            bool? isNew = null,
            bool? isForBroker = null, bool? isForLogisticsCarrier = null, bool? isForShipper = null,
            int pageIndex = 0, int pageSize = int.MaxValue);



        /// <summary>
        /// Insert DashboardPanelUser
        /// </summary>
        void InsertDashboardPanelUser(DashboardPanelUser dashboardPanelUser);

        /// <summary>
        /// Update DashboardPanelUser
        /// </summary>
        void UpdateDashboardPanelUser(DashboardPanelUser dashboardPanelUser);

        /// <summary>
        /// Delete DashboardPanelUser
        /// </summary>
        void DeleteDashboardPanelUser(DashboardPanelUser dashboardPanelUser);

        /// <summary>
        /// Get DashboardPanelUser
        /// </summary>
        DashboardPanelUser GetDashboardPanelUserById(int dashboardPanelUserId);

        /// <summary>
        /// Get All DashboardPanelUsers
        /// </summary>
        IPagedList<DashboardPanelUser> GetAllDashboardPanelUsers(int? dashboardPanelId = null, int? userId = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Delete DashboardPanelUsers
        /// </summary>
        int DeleteDashboardPanelsByUserId(int userId);

        /// <summary>
        /// Insert DashboardPanelUsers (Many)
        /// </summary>
        int InsertDashboardPanelsByIds(int[] dashboardPanelIds, int currentUserId);
    }
}
