/*
 * Holds a role's name, system name and active, system, company and owner flags, checked by
 * UserRoleValidator, together with the role's own permission mapping grid.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Validators.UserManagement;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.UserManagement
{
    [Validator(typeof(UserRoleValidator))]
    public class UserRoleModel : BaseAppEntityModel
    {
        public UserRoleModel()
        {
            // The mapping model starts with empty lists, so a UserRoleModel placed in its
            // AvailableUserRoles builds no further models, and construction stops after one level.
            this.UserRolePermissionMappingModel = new PermissionMappingModel();

        }

        /// <summary>
        /// AllowHtml on Name and SystemName lets posted values contain markup without request
        /// validation rejecting them.
        /// </summary>
        [AppResourceDisplayName("Web.Users.Roles.Fields.Name")]
        [AllowHtml]
        public string Name { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.Active")]
        public bool Active { get; set; }
        [AppResourceDisplayName("Web.Users.Roles.Fields.IsSystemRole")]
        public bool IsSystemRole { get; set; }
        [AppResourceDisplayName("Web.Users.Roles.Fields.SystemName")]
        [AllowHtml]
        public string SystemName { get; set; }
        [AppResourceDisplayName("Web.Users.Roles.Fields.IsCompanyAdminRole")]
        public bool IsCompanyAdminRole { get; set; }
        [AppResourceDisplayName("Web.Users.Roles.Fields.IsCompanyEmployeeRole")]
        public bool IsCompanyEmployeeRole { get; set; }
        [AppResourceDisplayName("Web.Users.Roles.Fields.IsOwnerAdminRole")]
        public bool IsOwnerAdminRole { get; set; }

        public PermissionMappingModel UserRolePermissionMappingModel { get; set; }
    }
}
