using System;
using System.Linq;
using System.Text;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Common;

namespace CaldeTec.Services.Users
{
    /// <summary>
    /// User extensions
    /// </summary>
    public static class UserExtensions
    {
        /// <summary>
        /// Get full name
        /// </summary>
        /// <param name="user">User</param>
        /// <returns>User full name</returns>
        public static string GetFullName(this User user)
        {
            // A null user throws here, while FormatUserName returns an empty string for null
            // instead.
            if (user == null)
                throw new ArgumentNullException("user");

            // A null name part formats as empty, so a user with no last name gives "Ann " with a
            // trailing space.
            return string.Format("{0} {1}", user.FirstName, user.LastName);
        }

        /// <summary>
        /// Formats the user name
        /// </summary>
        /// <param name="user">Source</param>
        /// <param name="stripTooLong">Strip too long user name</param>
        /// <param name="maxLength">Maximum user name length</param>
        /// <returns>Formatted text</returns>
        public static string FormatUserName(this User user, bool stripTooLong = false, int maxLength = 0)
        {
            if (user == null)
                return string.Empty;

            string result = GetFullName(user);

            // Truncation applies only when both the flag is set and maxLength is positive;
            // maxLength 0 leaves the name untouched.
            if (stripTooLong && maxLength > 0)
            {
                result = CommonHelper.EnsureMaximumLength(result, maxLength, null);
            }

            return result;
        }

        /// <summary>
        /// Indicates whether the password recovery token is valid
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="token">Token to validate</param>
        /// <returns>True if the token is valid; otherwise false</returns>
        public static bool IsPasswordRecoveryTokenValid(this User user, string token)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // The stored token is read from a user attribute; a missing or empty one makes every
            // token invalid, including an empty token.
            var cPrt = user.GetAttribute<string>(SystemUserAttributeNames.PasswordRecoveryToken);
            if (String.IsNullOrEmpty(cPrt))
                return false;

            // The comparison ignores case, so "ABC" matches a stored "abc".
            if (!cPrt.Equals(token, StringComparison.InvariantCultureIgnoreCase))
                return false;

            return true;
        }

        /// <summary>
        /// Indicates whether the user password recovery link is expired
        /// </summary>
        /// <param name="user">User</param>
        /// <returns>True if link is expired; otherwise false</returns>
        public static bool IsPasswordRecoveryLinkExpired(this User user)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // The limit is in days despite the hoursDiff name below, since TotalDays is compared
            // against 7.
            var urlRecoveryExpirationDate = 7;

            var geneatedDate = user.GetAttribute<DateTime?>(SystemUserAttributeNames.PasswordRecoveryTokenDateGenerated);
            // A user with no stored generation date is treated as not expired.
            if (!geneatedDate.HasValue)
                return false;

            //calculate difference between two dates/times
            TimeSpan difference = DateTime.Now.Subtract(geneatedDate.Value);
            // Example: a token made 7.5 days ago gives 7.5, which is over 7, so the link is
            // expired; exactly 7.0 is not.
            double hoursDiff = difference.TotalDays;

            //difference should not be greater than urlRecoveryExpirationDate
            return hoursDiff > urlRecoveryExpirationDate;
        }

        /// <summary>
        /// Gets a user role identifiers
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="showHidden">Specify true if hidden records should be included</param>
        /// <returns>User role identifiers</returns>
        public static int[] GetUserRoleIds(this User user, bool showHidden = false)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // Inactive roles are left out unless showHidden is true.
            return user.UserRoles
                .Where(cr => showHidden || cr.Active)
                .Select(cr => cr.Id)
                .ToArray();
        }

        /// <summary>
        /// Indicates whether a user is in a user role
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="userRoleSystemName">User role system name</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>True if the passed user is in the passed user role; otherwise false</returns>
        public static bool IsInUserRole(this User user,
            string userRoleSystemName, bool onlyActiveUserRoles = true)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // An empty role name throws ArgumentNullException too, not only null.
            if (String.IsNullOrEmpty(userRoleSystemName))
                throw new ArgumentNullException("userRoleSystemName");

            // The system name match is exact and case-sensitive, unlike the account name checks
            // below.
            return user.UserRoles
                .FirstOrDefault(cr => (!onlyActiveUserRoles || cr.Active) && cr.SystemName == userRoleSystemName) != null;
        }

        /// <summary>
        /// Get user roles names
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="separator">Separator</param>
        /// <returns>User roles names as string</returns>
        public static string GetUserRolesNames(this User user, string separator = ",")
        {
            // This method has no null check on user, so a null user throws NullReferenceException.
            StringBuilder sb = new StringBuilder();

            if (user.UserRoles.Count > 0)
            {
                var userRoles = user.UserRoles.ToArray();
                for (int i = 0; i < userRoles.Length; i++)
                {
                    var cr = userRoles[i];
                    sb.Append(cr.Name);
                    // The separator and a space go only between names, so roles A and B give "A,
                    // B" with nothing trailing.
                    if (i != userRoles.Length - 1)
                    {
                        sb.Append(separator);
                        sb.Append(" ");
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Indicates whether a user is a search engine (used to exclude from some system processes)
        /// </summary>
        /// <param name="user">User</param>
        /// <returns>Result</returns>
        public static bool IsSearchEngineAccount(this User user)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // Only system accounts with a system name can match, so an ordinary user named the
            // same is never treated as a search engine.
            if (!user.IsSystemAccount || String.IsNullOrEmpty(user.SystemName))
                return false;

            return user.SystemName.Equals(
                SystemUserNames.SearchEngine,
                StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Indicates whether a user is built-in record for background tasks
        /// </summary>
        /// <param name="user">User</param>
        /// <returns>Result</returns>
        public static bool IsBackgroundTaskAccount(this User user)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // Same rule as above: only system accounts with a system name qualify.
            if (!user.IsSystemAccount || string.IsNullOrEmpty(user.SystemName))
                return false;

            return user.SystemName.Equals(SystemUserNames.BackgroundTask,
                StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Indicates whether the user is system admin
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsSystemAdmin(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.SystemAdministrator, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is system client
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsSystemClient(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.SystemClient, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is driver
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsDriver(this User user, bool onlyActiveUserRoles = true)
        {
            // Both the IsTruckDriver flag and the Driver role are required; either alone returns
            // false.
            return user.IsTruckDriver && user.IsInUserRole(SystemUserRoleNames.Driver, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is broker administrator
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsBrokerAdministrator(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.BrokerAdministrator, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is broker employee
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsBrokerEmployee(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.BrokerEmployee, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is logistics carrier administrator
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsLogisticsCarrierAdministrator(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.LogisticsCarrierAdministrator, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is owner administrator
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsOwnerAdministrator(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.OwnerAdministrator, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is owner employee
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsOwnerEmployee(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.OwnerEmployee, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is logistics carrier employee
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsLogisticsCarrierEmployee(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.LogisticsCarrierEmployee, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is shipper administrator
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsShipperAdministrator(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.ShipperAdministrator, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is shipper employee
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsShipperEmployee(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.ShipperEmployee, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is support
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsSupport(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.Support, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is operational
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsOperational(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.Operational, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is regional manager
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsRegionManager(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.RegionManager, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is main regional manager
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsMainRegionManager(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.MainRegionManager, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is data manager
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsDataManager(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.DataManager, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is warehouse manager
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsWarehouseManager(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.WarehouseManager, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is accounting
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsAccounting(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.Accounting, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is company administrator
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsCompanyAdministrator(this User user, bool onlyActiveUserRoles = true)
        {
            // True if the user holds any one of the four administrator roles.
            return user.IsInUserRole(SystemUserRoleNames.BrokerAdministrator, onlyActiveUserRoles)
            || user.IsInUserRole(SystemUserRoleNames.LogisticsCarrierAdministrator, onlyActiveUserRoles)
            || user.IsInUserRole(SystemUserRoleNames.ShipperAdministrator, onlyActiveUserRoles)
            || user.IsInUserRole(SystemUserRoleNames.OwnerAdministrator, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is company employee
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsCompanyEmployee(this User user, bool onlyActiveUserRoles = true)
        {
            // Owner employees are not in this list, unlike owner administrators in
            // IsCompanyAdministrator.
            return user.IsInUserRole(SystemUserRoleNames.BrokerEmployee, onlyActiveUserRoles)
            || user.IsInUserRole(SystemUserRoleNames.LogisticsCarrierEmployee, onlyActiveUserRoles)
            || user.IsInUserRole(SystemUserRoleNames.ShipperEmployee, onlyActiveUserRoles);
        }

        /// <summary>
        /// Indicates whether the user is registered
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsRegistered(this User user, bool onlyActiveUserRoles = true)
        {
            // The guest check always uses active roles only and ignores onlyActiveUserRoles; any
            // role at all, even an inactive one, counts toward being registered, and a user with
            // no roles is not registered.
            return !user.IsInUserRole(SystemUserRoleNames.Guest, true)
                && user.UserRoles.Any();
        }

        /// <summary>
        /// Indicates whether the user is guest
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="onlyActiveUserRoles">A value indicating whether we should look only in active user roles</param>
        /// <returns>Result</returns>
        public static bool IsGuest(this User user, bool onlyActiveUserRoles = true)
        {
            return user.IsInUserRole(SystemUserRoleNames.Guest, onlyActiveUserRoles);
        }
    }
}
