/*
 * Prepares user info, register, user list, single user and user role models, and builds a string
 * from a list of roles.
 */
using System.Collections.Generic;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Models.Users;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IUserModelFactory
    {
        void PrepareUserInfoModel(UserInfoModel model, User user, bool excludeProperties);
        void PrepareRegisterModel(RegisterModel model);
        void PrepareUserListModel(UserListModel model, bool isCompanyAdministrator = false);
        /// <summary>
        /// Unlike the other prepare methods, this one returns a UserModel for the given user
        /// instead of filling one that is passed in.
        /// </summary>
        UserModel PrepareUserModelForList(User user);
        void PrepareUserModel(UserModel model, User user, bool excludeProperties, bool isCompanyAdministrator);
        /// <summary>
        /// Returns one string for the given roles; the separator defaults to a comma.
        /// </summary>
        string GetUserRolesNames(IList<UserRole> userRoles, string separator = ",");
        void PrepareUserRoleModel(UserRoleModel model, UserRole userRole);
    }
}
