/*
 * Feeds a permission grid, with permissions as rows, user roles as columns, and Allowed giving
 * each cell's checked state.
 */
using CaldeTec.Web.Framework.Mvc;
using System.Collections.Generic;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.UserManagement
{
    public class PermissionMappingModel: BaseAppModel
    {
        public PermissionMappingModel()
        {
            AvailablePermissions = new List<PermissionRecordModel>();
            AvailableUserRoles = new List<UserRoleModel>();
            // Only the outer dictionary is created here. To set Allowed["X"][3] = true, the inner
            // dictionary for "X" must be added first, or indexing throws KeyNotFoundException.
            Allowed = new Dictionary<string, IDictionary<int, bool>>();
        }

        public IList<PermissionRecordModel> AvailablePermissions { get; set; }
        public IList<UserRoleModel> AvailableUserRoles { get; set; }

        //[permission system name] / [user role id] / [allowed]
        public IDictionary<string, IDictionary<int, bool>> Allowed {get;set;}
    }
}
