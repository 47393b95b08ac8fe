/*
 * Writes log entries straight to the Log table. Every level helper funnels into InsertLog with a
 * fixed level, and nothing filters by level, so each call adds exactly one row.
 */
using System;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Services.Logging
{
    /// <summary>
    /// Logger that writes Log rows to the database
    /// </summary>
    public partial class DefaultLogger : ILogger
    {
        #region Fields

        private readonly IRepository<Log> _logRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public DefaultLogger(IRepository<Log> logRepository)
        {
            this._logRepository = logRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a log item
        /// </summary>
        public virtual Log InsertLog(LogLevel logLevel, string shortMessage, string fullMessage = "", User user = null)
        {
            // UserId stays null when no user is passed; CreatedOn is local server time.
            var log = new Log
            {
                LogLevel = logLevel,
                ShortMessage = shortMessage,
                FullMessage = fullMessage,
                UserId = user?.Id,
                CreatedOn = DateTime.Now
            };

            _logRepository.Insert(log);

            return log;
        }

        /// <summary>
        /// Writes a debug message
        /// </summary>
        public virtual void Debug(string message, Exception exception = null, User user = null)
        {
            // The exception's ToString, which carries its type, message and stack trace, becomes
            // the full message; without an exception it is the empty string rather than null.
            InsertLog(LogLevel.Debug, message, exception?.ToString() ?? string.Empty, user);
        }

        /// <summary>
        /// Writes an information message
        /// </summary>
        public virtual void Information(string message, Exception exception = null, User user = null)
        {
            InsertLog(LogLevel.Information, message, exception?.ToString() ?? string.Empty, user);
        }

        /// <summary>
        /// Writes an error message
        /// </summary>
        public virtual void Error(string message, Exception exception = null, User user = null)
        {
            InsertLog(LogLevel.Error, message, exception?.ToString() ?? string.Empty, user);
        }

        #endregion
    }
}
