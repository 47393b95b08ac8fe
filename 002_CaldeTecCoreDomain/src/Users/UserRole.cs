/*
 * Role entity, optionally scoped to one company, with display and system names, an active flag,
 * and flags marking system, company admin, company employee and owner admin roles. Its permission
 * records form a collection created empty on first read, replaceable only from within the class or
 * subclasses.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Security;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Users
{
    public class UserRole : BaseEntity
    {
        private ICollection<PermissionRecord> _permissionRecords;

        public int? CompanyId { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public bool IsSystemRole { get; set; }
        public string SystemName { get; set; }
        public bool IsCompanyAdminRole { get; set; }
        public bool IsCompanyEmployeeRole { get; set; }
        public bool IsOwnerAdminRole { get; set; }

        public virtual Company Company { get; set; }

        public virtual ICollection<PermissionRecord> PermissionRecords
        {
            get { return _permissionRecords ?? (_permissionRecords = new List<PermissionRecord>()); }
            protected set { _permissionRecords = value; }
        }
    }
}
