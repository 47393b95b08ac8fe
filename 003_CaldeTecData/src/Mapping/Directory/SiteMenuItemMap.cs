/*
 * Maps site menu items to their table, with Id as key, a required system name and resource, a
 * self-referencing parent link that builds a menu tree, and a many-to-many link to permission
 * records.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Security;

namespace CaldeTec.Data.Mapping.Directory
{
    /// <summary>
    /// Mapping class
    /// </summary>
    public class SiteMenuItemMap : AppEntityTypeConfiguration<SiteMenuItem>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public SiteMenuItemMap()
        {
            //Primary Key
            HasKey(x => x.Id);

            //Properties
            Property(x => x.SystemName).IsRequired().HasMaxLength(500);
            // No max length is set here, so the column length falls to the default.
            Property(x => x.AppResource).IsRequired();
            // Top-level items have a null ParentId, and with cascade off, a parent that still has
            // children cannot be deleted through the database.
            HasOptional(x => x.ParentMenuItem).WithMany(y => y.ChildMenuItems).HasForeignKey(x => x.ParentId).WillCascadeOnDelete(false);
            // The join table is named explicitly, and permission records get no collection back to
            // menu items.
            HasMany(x => x.PermissionRecords).WithMany().Map(m => m.ToTable("SiteMenuItem_PermissionRecord_Mapping"));
        }

        #endregion
    }
}
