/*
 * Event payload carrying the newly registered user, fixed at construction.
 */
namespace CaldeTec.Core.Domain.Users
{
    public class UserRegisteredEvent
    {
        public UserRegisteredEvent(User user)
        {
            this.User = user;
        }

        public User User { get; private set; }
    }
}
