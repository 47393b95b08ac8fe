/*
 * Join rows between a company category, which lists them as CompanyCategoryUserRoles, and user
 * roles. Neither required link turns cascading off, so deleting a category or role deletes its
 * rows.
 */
using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Data.Mapping.Companies
{
    /// <summary>
    /// CompanyCategoryRoles entity configuration
    /// </summary>
    public class CompanyCategoryRolesMap : AppEntityTypeConfiguration<CompanyCategoryRoles>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public CompanyCategoryRolesMap()
        {
            // Table Primary Key
            HasKey(x => x.Id);

            // Relationships
            HasRequired(x => x.CompanyCategory)
                .WithMany(y => y.CompanyCategoryUserRoles)
                .HasForeignKey(x => x.CompanyCategoryId);

            // The role side has no collection back to these rows.
            HasRequired(x => x.UserRole)
                .WithMany()
                .HasForeignKey(x => x.UserRoleId);
        }
    }
}
