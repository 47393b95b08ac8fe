/*
 * Declares signing a given user in, signing out, and fetching the user who is currently
 * authenticated.
 */
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Services.Authentication
{
    public interface IAuthenticationService
    {
        void SignIn(User user, bool createPersistentCookie);

        void SignOut();

        User GetAuthenticatedUser();
    }
}
