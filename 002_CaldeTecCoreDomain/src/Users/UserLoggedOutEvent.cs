/*
 * Event payload carrying the user who logged out, fixed at construction.
 */
namespace CaldeTec.Core.Domain.Users
{
    public class UserLoggedOutEvent
    {
        public UserLoggedOutEvent(User user)
        {
            this.User = user;
        }

        public User User { get; private set; }
    }
}
