/*
 * Holds one log record: messages, IP address, optional user, page and referrer URLs and creation
 * time. The level is stored as an integer and exposed as an enum.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Logging
{
    /// <summary>
    /// Log record written by the logger.
    /// </summary>
    public class Log : BaseEntity
    {
        public int LogLevelId { get; set; }
        public string ShortMessage { get; set; }
        public string FullMessage { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// Nullable, so a record can be written with no user; User is then null.
        /// </summary>
        public int? UserId { get; set; }
        public string PageUrl { get; set; }
        public string ReferrerUrl { get; set; }
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Converts the stored integer both ways. Because a cast accepts any int, a LogLevelId
        /// outside the enum's values comes back as an unnamed LogLevel value without error.
        /// </summary>
        public LogLevel LogLevel
        {
            get => (LogLevel)LogLevelId;
            set => LogLevelId = (int)value;
        }

        public virtual User User { get; set; }
    }
}
