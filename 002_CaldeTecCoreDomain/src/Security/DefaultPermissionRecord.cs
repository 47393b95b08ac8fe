using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Security
{
    /// <summary>
    /// Permissions that a role gets by default, by the role's system name.
    /// </summary>
    public class DefaultPermissionRecord
    {
        public DefaultPermissionRecord()
        {
            PermissionRecords = new List<PermissionRecord>();
        }

        public string UserRoleSystemName { get; set; }
        public IEnumerable<PermissionRecord> PermissionRecords { get; set; }
    }
}
