/*
 * Per-recipient row of a user message, recording when that receiver saw and deleted it; a null
 * date leaves that event unrecorded for this receiver.
 */
using System;

namespace CaldeTec.Core.Domain.Users
{
    public class UserMessageRecipient : BaseEntity
    {
        public int UserMessageId { get; set; }
        public int ReceiverUserId { get; set; }
        public DateTime? MessageSeenByReceiverDate { get; set; }
        public DateTime? MessageDeletedByReceiverDate { get; set; }

        public virtual UserMessage UserMessage { get; set; }
        public virtual User ReceiverUser { get; set; }

    }
}
