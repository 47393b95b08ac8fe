/*
 * Maps UserRole with a required name, an optional system name and an optional owning company.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Companies;


namespace CaldeTec.Data.Mapping.Users
{
    public class UserRoleMap : AppEntityTypeConfiguration<UserRole>
    {
        public UserRoleMap()
        {
            HasKey(cr => cr.Id);

            Property(cr => cr.Name).IsRequired().HasMaxLength(255);
            Property(cr => cr.SystemName).HasMaxLength(255);
            // CompanyId is nullable, and roles that have a company appear in
            // Company.CompanyUserRoles.
            HasOptional(x => x.Company).WithMany(y => y.CompanyUserRoles).HasForeignKey(x => x.CompanyId);
        }
    }
}
