using System;

namespace CaldeTec.Core
{
    /// <summary>
    /// Represents an error of the application
    /// </summary>
    [Serializable]
    public partial class AppException : Exception
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public AppException()
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="message">The message that describes the error</param>
        public AppException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="message">The message that describes the error</param>
        /// <param name="innerException">The exception that is the cause of this one</param>
        public AppException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
