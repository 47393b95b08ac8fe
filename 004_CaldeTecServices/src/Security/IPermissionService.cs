using System.Collections.Generic;
using CaldeTec.Core.Domain.Security;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Services.Security
{
    /// <summary>
    /// Permission service
    /// </summary>
    public interface IPermissionService
    {
        #region Methods

        /// <summary>
        /// Inserts a permission
        /// </summary>
        /// <param name="permission">Permission</param>
        void InsertPermissionRecord(PermissionRecord permission);

        /// <summary>
        /// Updates the permission
        /// </summary>
        /// <param name="permission">Permission</param>
        void UpdatePermissionRecord(PermissionRecord permission);

        /// <summary>
        /// Deletes a permission
        /// </summary>
        /// <param name="permission">Permission</param>
        void DeletePermissionRecord(PermissionRecord permission);

        /// <summary>
        /// Gets a permission
        /// </summary>
        /// <param name="permissionId">Permission identifier</param>
        /// <returns>Permission</returns>
        PermissionRecord GetPermissionRecordById(int permissionId);

        /// <summary>
        /// Gets a permission
        /// </summary>
        /// <param name="systemName">Permission system name</param>
        /// <returns>Permission</returns>
        PermissionRecord GetPermissionRecordBySystemName(string systemName);

        /// <summary>
        /// Gets all permissions
        /// </summary>
        /// <returns>Permissions</returns>
        IList<PermissionRecord> GetAllPermissionRecords(bool showHidden = false, bool? isVisibleToBroker = null, bool? isVisibleToCarrier = null, bool? isVisibleToShipper = null);

        /// <summary>
        /// Install permissions
        /// </summary>
        /// <param name="permissionProvider">Permission provider</param>
        void InstallPermissions(IPermissionProvider permissionProvider);

        /// <summary>
        /// Uninstall permissions
        /// </summary>
        /// <param name="permissionProvider">Permission provider</param>
        void UninstallPermissions(IPermissionProvider permissionProvider);

        /// <summary>
        /// Authorize permission
        /// </summary>
        /// <param name="permission">Permission record</param>
        /// <returns>true - authorized; otherwise, false</returns>
        bool Authorize(PermissionRecord permission);

        /// <summary>
        /// Authorize permission
        /// </summary>
        /// <param name="permission">Permission record</param>
        /// <param name="user">User</param>
        /// <returns>true - authorized; otherwise, false</returns>
        bool Authorize(PermissionRecord permission, User user);

        /// <summary>
        /// Authorize permission
        /// </summary>
        /// <param name="permissionRecordSystemName">Permission record system name</param>
        /// <returns>true - authorized; otherwise, false</returns>
        bool Authorize(string permissionRecordSystemName);

        /// <summary>
        /// Authorize permission
        /// </summary>
        /// <param name="permissionRecordSystemName">Permission record system name</param>
        /// <param name="user">User</param>
        /// <returns>true - authorized; otherwise, false</returns>
        bool Authorize(string permissionRecordSystemName, User user);

        /// <summary>
        /// Authorize permission
        /// </summary>
        /// <param name="permissionRecords">Permission records</param>
        /// <returns>true - authorized; otherwise, false</returns>
        bool AuthorizeAny(ICollection<PermissionRecord> permissionRecords);

        /// <summary>
        /// Authorize permission
        /// </summary>    
        /// <param name="permissionRecords">Permission records</param>
        /// <param name="user">User</param>
        /// <returns>true - authorized; otherwise, false</returns>
        bool AuthorizeAny(ICollection<PermissionRecord> permissionRecords, User user);

        /// <summary>
        /// Authorize permission
        /// </summary>
        /// <param name="permissionRecordSystemNames">Permission record system names</param>
        /// <returns>true - authorized; otherwise, false</returns>
        bool AuthorizeAny(string[] permissionRecordSystemNames);

        /// <summary>
        /// Authorize permission
        /// </summary>    
        /// <param name="permissionRecordSystemNames">Permission record system names</param>
        /// <param name="user">User</param>
        /// <returns>true - authorized; otherwise, false</returns>
        bool AuthorizeAny(string[] permissionRecordSystemNames, User user);

        #endregion
    }
}
