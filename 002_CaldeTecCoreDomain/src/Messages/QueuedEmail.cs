/*
 * Holds one queued mail: sender, recipient, reply-to, CC and BCC addresses with names, subject and
 * body, creation time, a try counter, an optional send time and the email account to send through.
 * Priority is stored as an integer.
 */
using System;

namespace CaldeTec.Core.Domain.Messages
{
    /// <summary>
    /// Mail waiting in the queue; the send task sends it through its email account.
    /// </summary>
    public class QueuedEmail : BaseEntity
    {
        public int PriorityId { get; set; }
        public string From { get; set; }
        public string FromName { get; set; }
        public string To { get; set; }
        public string ToName { get; set; }
        public string ReplyTo { get; set; }
        public string ReplyToName { get; set; }
        public string CC { get; set; }
        public string Bcc { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// An int, so a new object starts at 0 until a caller raises it.
        /// </summary>
        public int SentTries { get; set; }
        /// <summary>
        /// Nullable; it stays null until a send time is assigned.
        /// </summary>
        public DateTime? SentOn { get; set; }
        public int EmailAccountId { get; set; }

        /// <summary>
        /// Casts to and from PriorityId; an int with no matching QueuedEmailPriority member still
        /// converts without error.
        /// </summary>
        public QueuedEmailPriority Priority
        {
            get => (QueuedEmailPriority)PriorityId;
            set => PriorityId = (int)value;
        }

        public virtual EmailAccount EmailAccount { get; set; }
    }
}
