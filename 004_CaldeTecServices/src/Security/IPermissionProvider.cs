/*
 * Supplies the permission records and default permission records that IPermissionService takes
 * through InstallPermissions and UninstallPermissions.
 */
using System.Collections.Generic;
using CaldeTec.Core.Domain.Security;

namespace CaldeTec.Services.Security
{
    public interface IPermissionProvider
    {
        IEnumerable<PermissionRecord> GetPermissions();
        IEnumerable<DefaultPermissionRecord> GetDefaultPermissions();
    }
}
