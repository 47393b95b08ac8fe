using System;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Services.Logging
{
    /// <summary>
    /// Logger: writes Log rows
    /// </summary>
    public partial interface ILogger
    {
        /// <summary>
        /// Inserts a log item
        /// </summary>
        /// <param name="logLevel">Log level</param>
        /// <param name="shortMessage">The short message</param>
        /// <param name="fullMessage">The full message</param>
        /// <param name="user">The user to associate log record with</param>
        /// <returns>A log item</returns>
        Log InsertLog(LogLevel logLevel, string shortMessage, string fullMessage = "", User user = null);

        /// <summary>
        /// Writes a debug message
        /// </summary>
        void Debug(string message, Exception exception = null, User user = null);

        /// <summary>
        /// Writes an information message
        /// </summary>
        void Information(string message, Exception exception = null, User user = null);

        /// <summary>
        /// Writes an error message
        /// </summary>
        void Error(string message, Exception exception = null, User user = null);
    }
}
