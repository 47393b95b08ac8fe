/*
 * Join row attaching one document to one user message with a description; a message with several
 * documents has one row for each.
 */
using CaldeTec.Core.Domain.Media;

namespace CaldeTec.Core.Domain.Users
{
    public class UserMessageAttachment : BaseEntity
    {
        public int UserMessageId { get; set; }
        public int DocumentId { get; set; }
        public string Description { get; set; }

        public virtual UserMessage UserMessage { get; set; }
        public virtual Document Document { get; set; }
    }
}
