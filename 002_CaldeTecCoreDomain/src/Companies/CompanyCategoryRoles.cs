/*
 * Join row pairing a company category with a user role. CompanyCategory.CompanyCategoryUserRoles
 * collects rows of this type.
 */
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Core.Domain.Companies
{
    public class CompanyCategoryRoles : BaseEntity
    {
        public int CompanyCategoryId { get; set; }
        public int UserRoleId { get; set; }

        public virtual CompanyCategory CompanyCategory { get; set; }
        public virtual UserRole UserRole { get; set; }
    }
}
