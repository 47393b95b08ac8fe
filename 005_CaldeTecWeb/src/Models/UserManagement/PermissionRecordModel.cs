/*
 * Pairs a permission's display name with the system name used as the outer key of
 * PermissionMappingModel.Allowed.
 */
using System.Web;

using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.UserManagement
{
    public class PermissionRecordModel : BaseAppModel
    {
        public string Name { get; set; }
        public string SystemName { get; set; }
    }
}
