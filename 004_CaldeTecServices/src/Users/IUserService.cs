/*
 * Contract for users and roles. It covers user writes with optional hard delete, and lookups by
 * id, id array, Guid, email, system name or ID number. It also covers guest creation, online and
 * filtered paged listings, and writes plus lookups for UserRole.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Services.Users
{
    public interface IUserService
    {
        void InsertUser(User user);
        void UpdateUser(User user);
        void DeleteUser(User user, bool isHardDelete = false);

        User GetUserById(int userId);
        /// <summary>
        /// Takes no arguments and returns a User, so the caller gets the inserted guest back
        /// instead of supplying one.
        /// </summary>
        User InsertGuestUser();
        IList<User> GetUsersByIds(int[] userIds);
        User GetUserByGuid(Guid userGuid);
        User GetUserByEmail(string email);
        User GetUserBySystemName(string systemName);
        User GetUserByIDNumber(string idNumber);

        /// <summary>
        /// Unlike most filters in this contract, lastActivityFrom and the userRoleIds array are
        /// required.
        /// </summary>
        IPagedList<User> GetOnlineUsers(DateTime lastActivityFrom, int[] userRoleIds, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// sortColumn and sortDirection set the ordering. showDeleted is a plain bool that defaults
        /// to false, while most other flags are nullable.
        /// </summary>
        IPagedList<User> GetAllUsers(
            int? companyId = null, DateTime? createdFrom = null, DateTime? createdTo = null, int[] userRoleIds = null, string email = null,
               string firstName = null, string lastName = null, string idNumber = null, string phone = null, bool? showActiveUsers = null, bool? isTruckDriver = null, bool? isMainContactPerson = null, bool showDeleted = false,
               string sortColumn = null, int sortDirection = 0,
               int pageIndex = 0, int pageSize = int.MaxValue);

        void InsertUserRole(UserRole userRole);
        void UpdateUserRole(UserRole userRole);
        void DeleteUserRole(UserRole userRole);
        UserRole GetUserRoleById(int userRoleId);
        UserRole GetUserRoleBySystemName(string systemName);
        IList<UserRole> GetAllUserRoles(int? companyId = null, string roleName = null, bool showHidden = false, bool? isSystemRole = null);
    }
}
