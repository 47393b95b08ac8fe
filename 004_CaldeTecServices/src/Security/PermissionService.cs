using System;
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Security;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Services.Security
{
    /// <summary>
    /// Permission service: a user is authorized when one of the user's active roles is mapped to
    /// the permission record
    /// </summary>
    public partial class PermissionService : IPermissionService
    {
        #region Constants

        /// <summary>
        /// {0} role id, {1} permission system name
        /// </summary>
        private const string PERMISSIONS_ALLOWED_KEY = "TMS.permission.allowed-{0}-{1}";
        private const string PERMISSIONS_PATTERN_KEY = "TMS.permission.";

        #endregion

        #region Fields

        private readonly IRepository<PermissionRecord> _permissionRecordRepository;
        private readonly IRepository<UserRole> _userRoleRepository;
        private readonly IWorkContext _workContext;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public PermissionService(IRepository<PermissionRecord> permissionRecordRepository,
            IRepository<UserRole> userRoleRepository,
            IWorkContext workContext,
            ICacheManager cacheManager)
        {
            this._permissionRecordRepository = permissionRecordRepository;
            this._userRoleRepository = userRoleRepository;
            this._workContext = workContext;
            this._cacheManager = cacheManager;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Whether the role is mapped to the permission
        /// </summary>
        protected virtual bool Authorize(string permissionRecordSystemName, UserRole userRole)
        {
            if (string.IsNullOrEmpty(permissionRecordSystemName))
                return false;

            var key = string.Format(PERMISSIONS_ALLOWED_KEY, userRole.Id, permissionRecordSystemName);
            return _cacheManager.Get(key, () => _permissionRecordRepository.Table
                .Where(p => p.SystemName == permissionRecordSystemName)
                .SelectMany(p => p.UserRoles)
                .Any(r => r.Id == userRole.Id));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a permission
        /// </summary>
        public virtual void DeletePermissionRecord(PermissionRecord permission)
        {
            if (permission == null)
                throw new ArgumentNullException("permission");

            _permissionRecordRepository.Delete(permission);
            _cacheManager.RemoveByPattern(PERMISSIONS_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a permission
        /// </summary>
        public virtual PermissionRecord GetPermissionRecordById(int permissionId)
        {
            if (permissionId == 0)
                return null;

            return _permissionRecordRepository.GetById(permissionId);
        }

        /// <summary>
        /// Gets a permission
        /// </summary>
        public virtual PermissionRecord GetPermissionRecordBySystemName(string systemName)
        {
            if (string.IsNullOrWhiteSpace(systemName))
                return null;

            return _permissionRecordRepository.Table
                .Where(pr => pr.SystemName == systemName)
                .OrderBy(pr => pr.Id)
                .FirstOrDefault();
        }

        /// <summary>
        /// Gets all permissions; inactive ones only with showHidden. The record has no broker,
        /// carrier or shipper visibility, so those arguments select nothing.
        /// </summary>
        public virtual IList<PermissionRecord> GetAllPermissionRecords(bool showHidden = false, bool? isVisibleToBroker = null, bool? isVisibleToCarrier = null, bool? isVisibleToShipper = null)
        {
            var query = _permissionRecordRepository.Table;
            if (!showHidden)
                query = query.Where(pr => pr.IsActive);

            return query.OrderBy(pr => pr.Category).ThenBy(pr => pr.Name).ToList();
        }

        /// <summary>
        /// Inserts a permission
        /// </summary>
        public virtual void InsertPermissionRecord(PermissionRecord permission)
        {
            if (permission == null)
                throw new ArgumentNullException("permission");

            _permissionRecordRepository.Insert(permission);
            _cacheManager.RemoveByPattern(PERMISSIONS_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the permission
        /// </summary>
        public virtual void UpdatePermissionRecord(PermissionRecord permission)
        {
            if (permission == null)
                throw new ArgumentNullException("permission");

            _permissionRecordRepository.Update(permission);
            _cacheManager.RemoveByPattern(PERMISSIONS_PATTERN_KEY);
        }

        /// <summary>
        /// Install permissions: adds the records that are missing and maps them to the default roles
        /// </summary>
        public virtual void InstallPermissions(IPermissionProvider permissionProvider)
        {
            var permissions = permissionProvider.GetPermissions();
            var defaultPermissions = permissionProvider.GetDefaultPermissions().ToList();
            foreach (var permission in permissions)
            {
                var permission1 = GetPermissionRecordBySystemName(permission.SystemName);
                if (permission1 != null)
                    continue;

                permission1 = new PermissionRecord
                {
                    Name = permission.Name,
                    SystemName = permission.SystemName,
                    Category = permission.Category,
                    IsActive = true
                };

                foreach (var defaultPermission in defaultPermissions)
                {
                    var userRole = _userRoleRepository.Table.FirstOrDefault(ur => ur.SystemName == defaultPermission.UserRoleSystemName);
                    if (userRole == null)
                        continue;

                    if (defaultPermission.PermissionRecords.Any(pr => pr.SystemName == permission1.SystemName))
                        permission1.UserRoles.Add(userRole);
                }

                InsertPermissionRecord(permission1);
            }
        }

        /// <summary>
        /// Uninstall permissions
        /// </summary>
        public virtual void UninstallPermissions(IPermissionProvider permissionProvider)
        {
            foreach (var permission in permissionProvider.GetPermissions())
            {
                var permission1 = GetPermissionRecordBySystemName(permission.SystemName);
                if (permission1 != null)
                    DeletePermissionRecord(permission1);
            }
        }

        /// <summary>
        /// Authorize permission for the current user
        /// </summary>
        public virtual bool Authorize(PermissionRecord permission)
        {
            return Authorize(permission, _workContext.CurrentUser);
        }

        /// <summary>
        /// Authorize permission
        /// </summary>
        public virtual bool Authorize(PermissionRecord permission, User user)
        {
            if (permission == null)
                return false;

            return Authorize(permission.SystemName, user);
        }

        /// <summary>
        /// Authorize permission for the current user
        /// </summary>
        public virtual bool Authorize(string permissionRecordSystemName)
        {
            return Authorize(permissionRecordSystemName, _workContext.CurrentUser);
        }

        /// <summary>
        /// Authorize permission: one of the user's active roles holds it
        /// </summary>
        public virtual bool Authorize(string permissionRecordSystemName, User user)
        {
            if (string.IsNullOrEmpty(permissionRecordSystemName) || user == null)
                return false;

            foreach (var role in user.UserRoles.Where(ur => ur.Active))
                if (Authorize(permissionRecordSystemName, role))
                    return true;

            return false;
        }

        /// <summary>
        /// Authorize any of the permissions for the current user
        /// </summary>
        public virtual bool AuthorizeAny(ICollection<PermissionRecord> permissionRecords)
        {
            return AuthorizeAny(permissionRecords, _workContext.CurrentUser);
        }

        /// <summary>
        /// Authorize any of the permissions
        /// </summary>
        public virtual bool AuthorizeAny(ICollection<PermissionRecord> permissionRecords, User user)
        {
            if (permissionRecords == null)
                return false;

            return permissionRecords.Any(pr => Authorize(pr, user));
        }

        /// <summary>
        /// Authorize any of the permissions for the current user
        /// </summary>
        public virtual bool AuthorizeAny(string[] permissionRecordSystemNames)
        {
            return AuthorizeAny(permissionRecordSystemNames, _workContext.CurrentUser);
        }

        /// <summary>
        /// Authorize any of the permissions
        /// </summary>
        public virtual bool AuthorizeAny(string[] permissionRecordSystemNames, User user)
        {
            if (permissionRecordSystemNames == null)
                return false;

            return permissionRecordSystemNames.Any(name => Authorize(name, user));
        }

        #endregion
    }
}
