/*
 * Contract for validating logins, changing passwords through a request object, and setting a
 * user's email.
 */
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Services.Users
{
    public interface IUserRegistrationService
    {
        UserLoginResults ValidateUser(string usernameOrEmail, string password);

        ChangePasswordResult ChangePassword(ChangePasswordRequest request);

        void SetEmail(User user, string newEmail);
    }
}
