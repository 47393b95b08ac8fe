/*
 * Event payload wrapping one user message; the reference is set once in the constructor and cannot
 * be reassigned afterward.
 */
namespace CaldeTec.Core.Domain.Users
{
    public class TicketMessageInsertEvent
    {
        public TicketMessageInsertEvent(UserMessage userMessage)
        {
            this.UserMessage = userMessage;
        }
        public UserMessage UserMessage { get; private set; }
    }
}
