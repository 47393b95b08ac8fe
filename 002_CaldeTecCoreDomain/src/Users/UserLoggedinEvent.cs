/*
 * Event payload carrying the user who logged in, fixed at construction.
 */
namespace CaldeTec.Core.Domain.Users
{
    public class UserLoggedinEvent
    {
        public UserLoggedinEvent(User user)
        {
            this.User = user;
        }

        public User User { get; private set; }
    }
}
