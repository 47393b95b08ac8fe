/*
 * Maps the rows that join a dashboard panel to a user, each row needing both a panel and a user.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Dashboard;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.Dashboard
{
    public class DashboardPanelUserMap : AppEntityTypeConfiguration<DashboardPanelUser>
    {
        #region Constructor

        public DashboardPanelUserMap()
        {
            //Primary Key
            HasKey(x => x.Id);

            // The panel side has no back collection, and cascade delete is left at the default.
            HasRequired(x => x.DashboardPanel).WithMany().HasForeignKey(x => x.DashboardPanelId);
            // The user side is reachable through the user's UserDashboardPanels collection.
            HasRequired(x => x.User).WithMany(y => y.UserDashboardPanels).HasForeignKey(x => x.UserId);
        }

        #endregion
    }
}
