/*
 * Maps expense types to their table, with a required name, creator and last updater user links,
 * and a many-to-many set of user roles stored in a named join table.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Vendors;
using CaldeTec.Core.Domain.Expenses;

namespace CaldeTec.Data.Mapping.Expenses
{
    public class ExpenseTypeMap : AppEntityTypeConfiguration<ExpenseType>
    {
        #region Constructor

        public ExpenseTypeMap()
        {
            HasKey(x => x.Id);
            // The name is required and limited to 200 characters.
            Property(x => x.ExpenseTypeName).IsRequired().HasMaxLength(200);
            // The creator is required and the last updater optional, and neither cascades on
            // delete.
            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
            // Roles get no back collection, and each pair of expense type and role is one row in
            // the join table.
            HasMany(x => x.ExpenseTypeUserRoles).WithMany().Map(m => m.ToTable("ExpenseType_UserRole_Mapping"));
        }

        #endregion
    }
}
