/*
 * Maps dashboard panels to their table, with Id as key, length limits on each text column, and
 * creator and last updater user links that do not cascade on delete.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Dashboard;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.Dashboard
{
    public class DashboardPanelMap : AppEntityTypeConfiguration<DashboardPanel>
    {
        #region Constructor

        public DashboardPanelMap()
        {
            //Primary Key
            HasKey(x => x.Id);

            //Properties
            Property(x => x.PanelTitle).HasMaxLength(250).IsRequired();
            Property(x => x.Description).HasMaxLength(1000);
            // The view path is required, so a panel cannot be saved without one; the limit is 500
            // characters.
            Property(x => x.ViewFullPath).HasMaxLength(500).IsRequired();
            // Background class is optional and capped at 100 characters.
            Property(x => x.BgClass).HasMaxLength(100);

            // WithMany() takes no argument, so users get no collection of the panels they created.
            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            // Optional link, so LastUpdatedByUserId may be null until the panel is first changed.
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }

        #endregion
    }
}
