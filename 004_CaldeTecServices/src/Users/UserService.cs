/*
 * Manages users and user roles over two repositories. User writes publish entity events; role
 * writes also clear cache keys under the user-role prefix before publishing. Deleting a user is
 * soft by default: IsDeleted is set and saved through UpdateUser, so the update stamp and update
 * event apply, while a hard delete removes the row. Single lookups return null for empty keys and
 * pick the lowest Id when several rows match. List queries stack optional filters and return paged
 * results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Events;

namespace CaldeTec.Services.Users
{
    /// <summary>
    /// User service: users and user roles
    /// </summary>
    public partial class UserService : IUserService
    {
        #region Constants

        /// <summary>
        /// Prefix cleared after every role write; any cached entry whose key begins with it is
        /// dropped.
        /// </summary>
        private const string USERROLES_PATTERN_KEY = "TMS.userrole.";

        #endregion

        #region Fields

        private readonly IRepository<User> _userRepository;
        private readonly IRepository<UserRole> _userRoleRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public UserService(IRepository<User> userRepository,
            IRepository<UserRole> userRoleRepository,
            ICacheManager cacheManager,
            IEventPublisher eventPublisher)
        {
            this._userRepository = userRepository;
            this._userRoleRepository = userRoleRepository;
            this._cacheManager = cacheManager;
            this._eventPublisher = eventPublisher;
        }

        #endregion

        #region Users

        /// <summary>
        /// Inserts a user
        /// </summary>
        public virtual void InsertUser(User user)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // Dates are filled only while they hold the DateTime default, so a creation or
            // activity date the caller supplied is kept.
            if (user.UserAddedDate == default(DateTime))
                user.UserAddedDate = DateTime.Now;
            if (user.LastActivityDate == default(DateTime))
                user.LastActivityDate = DateTime.Now;

            _userRepository.Insert(user);
            _eventPublisher.EntityInserted(user);
        }

        /// <summary>
        /// Updates a user
        /// </summary>
        public virtual void UpdateUser(User user)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // Every update stamps RecordUpdateDate with local time, including the soft delete
            // below.
            user.RecordUpdateDate = DateTime.Now;
            _userRepository.Update(user);
            _eventPublisher.EntityUpdated(user);
        }

        /// <summary>
        /// Deletes a user: a soft delete unless isHardDelete; system accounts can't be deleted
        /// </summary>
        public virtual void DeleteUser(User user, bool isHardDelete = false)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // System accounts are refused for both soft and hard deletes, before anything changes.
            if (user.IsSystemAccount)
                throw new AppException(string.Format("System user account ({0}) could not be deleted", user.SystemName));

            // A hard delete removes the row, publishes EntityDeleted and returns without the
            // soft-delete steps.
            if (isHardDelete)
            {
                _userRepository.Delete(user);
                _eventPublisher.EntityDeleted(user);
                return;
            }

            // A soft delete keeps the row and marks it deleted, saving it through UpdateUser, so
            // subscribers get an update event rather than a delete event.
            user.IsDeleted = true;
            UpdateUser(user);
        }

        /// <summary>
        /// Gets a user
        /// </summary>
        public virtual User GetUserById(int userId)
        {
            // Id 0 returns null with no lookup.
            if (userId == 0)
                return null;

            return _userRepository.GetById(userId);
        }

        /// <summary>
        /// Creates a guest user
        /// </summary>
        public virtual User InsertGuestUser()
        {
            // A new guest starts active, with a fresh GUID and both dates set to now.
            var user = new User
            {
                UserGuid = Guid.NewGuid(),
                IsActive = true,
                UserAddedDate = DateTime.Now,
                LastActivityDate = DateTime.Now
            };

            // The Guest role must exist. Without it an AppException is thrown and no user is
            // inserted.
            var guestRole = GetUserRoleBySystemName(SystemUserRoleNames.Guest);
            if (guestRole == null)
                throw new AppException("'Guest' role could not be loaded");
            user.UserRoles.Add(guestRole);

            // Inserted straight through the repository rather than through InsertUser, so no
            // insert event is published for the guest.
            _userRepository.Insert(user);

            return user;
        }

        /// <summary>
        /// Gets users by identifiers, in the order of the identifiers
        /// </summary>
        public virtual IList<User> GetUsersByIds(int[] userIds)
        {
            // Null or empty input gives an empty list without running a query.
            if (userIds == null || userIds.Length == 0)
                return new List<User>();

            // A single query fetches all matching users; the loop below puts them in the order of
            // userIds.
            var users = _userRepository.Table.Where(u => userIds.Contains(u.Id)).ToList();
            var sortedUsers = new List<User>();
            // Ids with no user are skipped and repeated ids repeat the user; for example [5, 9, 5]
            // with no user 9 yields user 5 twice.
            foreach (int id in userIds)
            {
                var user = users.Find(x => x.Id == id);
                if (user != null)
                    sortedUsers.Add(user);
            }
            return sortedUsers;
        }

        /// <summary>
        /// Gets a user by GUID
        /// </summary>
        public virtual User GetUserByGuid(Guid userGuid)
        {
            // Guid.Empty returns null without a query.
            if (userGuid == Guid.Empty)
                return null;

            return _userRepository.Table.Where(u => u.UserGuid == userGuid).OrderBy(u => u.Id).FirstOrDefault();
        }

        /// <summary>
        /// Gets a user by e-mail; deleted users are included
        /// </summary>
        public virtual User GetUserByEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return null;

            // Only the input is trimmed. Stored e-mails are compared as stored, and deleted users
            // are not filtered out.
            email = email.Trim();
            return _userRepository.Table.Where(u => u.Email == email).OrderBy(u => u.Id).FirstOrDefault();
        }

        /// <summary>
        /// Gets a user by system name
        /// </summary>
        public virtual User GetUserBySystemName(string systemName)
        {
            if (string.IsNullOrWhiteSpace(systemName))
                return null;

            return _userRepository.Table.Where(u => u.SystemName == systemName).OrderBy(u => u.Id).FirstOrDefault();
        }

        /// <summary>
        /// Gets a user by identity number
        /// </summary>
        public virtual User GetUserByIDNumber(string idNumber)
        {
            if (string.IsNullOrWhiteSpace(idNumber))
                return null;

            // Unlike the e-mail and system-name lookups, this one skips soft-deleted users.
            return _userRepository.Table.Where(u => u.IDNumber == idNumber && !u.IsDeleted).OrderBy(u => u.Id).FirstOrDefault();
        }

        /// <summary>
        /// Gets the users active since lastActivityFrom
        /// </summary>
        public virtual IPagedList<User> GetOnlineUsers(DateTime lastActivityFrom, int[] userRoleIds, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The lower time bound is inclusive, and soft-deleted users are left out.
            var query = _userRepository.Table.Where(u => lastActivityFrom <= u.LastActivityDate && !u.IsDeleted);
            // With role ids given, a user matches when any of their roles has one of those ids.
            if (userRoleIds != null && userRoleIds.Length > 0)
                query = query.Where(u => u.UserRoles.Any(ur => userRoleIds.Contains(ur.Id)));

            // Most recent activity comes first, and paging follows this order.
            query = query.OrderByDescending(u => u.LastActivityDate);
            return new PagedList<User>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets users by the filters; ordered by sortColumn (sortDirection 1 descending) or by id
        /// </summary>
        public virtual IPagedList<User> GetAllUsers(
            int? companyId = null, DateTime? createdFrom = null, DateTime? createdTo = null, int[] userRoleIds = null, string email = null,
            string firstName = null, string lastName = null, string idNumber = null, string phone = null, bool? showActiveUsers = null, bool? isTruckDriver = null, bool? isMainContactPerson = null, bool showDeleted = false,
            string sortColumn = null, int sortDirection = 0,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Each filter given narrows the query further, so all of them must hold; null or blank
            // filters are skipped.
            var query = _userRepository.Table;
            if (companyId.HasValue)
                query = query.Where(u => u.CompanyId == companyId.Value);
            // Both creation-date bounds are inclusive.
            if (createdFrom.HasValue)
                query = query.Where(u => createdFrom.Value <= u.UserAddedDate);
            if (createdTo.HasValue)
                query = query.Where(u => createdTo.Value >= u.UserAddedDate);
            if (userRoleIds != null && userRoleIds.Length > 0)
                query = query.Where(u => u.UserRoles.Any(ur => userRoleIds.Contains(ur.Id)));
            // Text filters match substrings: an email filter of "ann" matches every e-mail that
            // contains "ann".
            if (!string.IsNullOrWhiteSpace(email))
                query = query.Where(u => u.Email.Contains(email));
            if (!string.IsNullOrWhiteSpace(firstName))
                query = query.Where(u => u.FirstName.Contains(firstName));
            if (!string.IsNullOrWhiteSpace(lastName))
                query = query.Where(u => u.LastName.Contains(lastName));
            if (!string.IsNullOrWhiteSpace(idNumber))
                query = query.Where(u => u.IDNumber.Contains(idNumber));
            // The phone text may appear in either MobilePhone or Phone2.
            if (!string.IsNullOrWhiteSpace(phone))
                query = query.Where(u => u.MobilePhone.Contains(phone) || u.Phone2.Contains(phone));
            if (showActiveUsers.HasValue)
                query = query.Where(u => u.IsActive == showActiveUsers.Value);
            if (isTruckDriver.HasValue)
                query = query.Where(u => u.IsTruckDriver == isTruckDriver.Value);
            if (isMainContactPerson.HasValue)
                query = query.Where(u => u.IsMainContactPerson == isMainContactPerson.Value);
            // Soft-deleted users are left out unless showDeleted is true.
            if (!showDeleted)
                query = query.Where(u => !u.IsDeleted);

            // sortColumn is a property name passed to System.Linq.Dynamic's string OrderBy.
            // "LastName" with sortDirection 1 becomes "LastName descending", and any other
            // direction sorts ascending. Without a column the order is by Id, which gives paging a
            // stable order.
            query = !string.IsNullOrWhiteSpace(sortColumn)
                ? query.OrderBy(sortColumn + (sortDirection == 1 ? " descending" : " ascending"))
                : query.OrderBy(u => u.Id);

            // The default pageSize of int.MaxValue asks for every match on page 0.
            return new PagedList<User>(query, pageIndex, pageSize);
        }

        #endregion

        #region User roles

        /// <summary>
        /// Inserts a user role
        /// </summary>
        public virtual void InsertUserRole(UserRole userRole)
        {
            if (userRole == null)
                throw new ArgumentNullException("userRole");

            _userRoleRepository.Insert(userRole);
            // The cache is cleared after the write and before the event is published, so
            // subscribers reading roles don't get stale cached data.
            _cacheManager.RemoveByPattern(USERROLES_PATTERN_KEY);
            _eventPublisher.EntityInserted(userRole);
        }

        /// <summary>
        /// Updates a user role
        /// </summary>
        public virtual void UpdateUserRole(UserRole userRole)
        {
            if (userRole == null)
                throw new ArgumentNullException("userRole");

            _userRoleRepository.Update(userRole);
            _cacheManager.RemoveByPattern(USERROLES_PATTERN_KEY);
            _eventPublisher.EntityUpdated(userRole);
        }

        /// <summary>
        /// Deletes a user role; system roles can't be deleted
        /// </summary>
        public virtual void DeleteUserRole(UserRole userRole)
        {
            if (userRole == null)
                throw new ArgumentNullException("userRole");

            // System roles are refused before anything changes.
            if (userRole.IsSystemRole)
                throw new AppException("System role could not be deleted");

            _userRoleRepository.Delete(userRole);
            _cacheManager.RemoveByPattern(USERROLES_PATTERN_KEY);
            _eventPublisher.EntityDeleted(userRole);
        }

        /// <summary>
        /// Gets a user role
        /// </summary>
        public virtual UserRole GetUserRoleById(int userRoleId)
        {
            // Id 0 returns null with no lookup.
            if (userRoleId == 0)
                return null;

            return _userRoleRepository.GetById(userRoleId);
        }

        /// <summary>
        /// Gets a user role by system name
        /// </summary>
        public virtual UserRole GetUserRoleBySystemName(string systemName)
        {
            if (string.IsNullOrWhiteSpace(systemName))
                return null;

            // SystemName must match exactly. With several matches the lowest Id wins, and no match
            // gives null.
            return _userRoleRepository.Table.Where(ur => ur.SystemName == systemName).OrderBy(ur => ur.Id).FirstOrDefault();
        }

        /// <summary>
        /// Gets user roles; inactive ones only with showHidden
        /// </summary>
        public virtual IList<UserRole> GetAllUserRoles(int? companyId = null, string roleName = null, bool showHidden = false, bool? isSystemRole = null)
        {
            var query = _userRoleRepository.Table;
            // Optional filters combine with AND; the role-name filter below is a substring match.
            if (companyId.HasValue)
                query = query.Where(ur => ur.CompanyId == companyId.Value);
            if (!string.IsNullOrWhiteSpace(roleName))
                query = query.Where(ur => ur.Name.Contains(roleName));
            // By default only active roles are returned; showHidden includes inactive ones as
            // well.
            if (!showHidden)
                query = query.Where(ur => ur.Active);
            if (isSystemRole.HasValue)
                query = query.Where(ur => ur.IsSystemRole == isSystemRole.Value);

            // The roles are sorted by Name.
            return query.OrderBy(ur => ur.Name).ToList();
        }

        #endregion
    }
}
