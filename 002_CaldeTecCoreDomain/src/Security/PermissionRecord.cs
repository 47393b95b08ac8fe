/*
 * Holds one permission: display name, system name, category and active flag. The user roles that
 * hold it come as a lazily created collection.
 */
using CaldeTec.Core.Domain.Users;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Security
{
    /// <summary>
    /// Permission granted to user roles; SystemName names it in code.
    /// </summary>
    public class PermissionRecord : BaseEntity
    {
        private ICollection<UserRole> _userRoles;

        public string Name { get; set; }
        public string SystemName { get; set; }
        public string Category { get; set; }
        public bool IsActive { get; set; }

        public virtual ICollection<UserRole> UserRoles
        {
            // The first read stores an empty List, so the collection is never null; the protected
            // setter keeps replacement inside the class or a subclass.
            get { return _userRoles ?? (_userRoles = new List<UserRole>()); }
            protected set { _userRoles = value; }
        }
    }
}
