using System;
using System.Text;

namespace CaldeTec.Services.Logging
{
    /// <summary>
    /// Miscellaneous extensions
    /// </summary>
    public static class MiscExtensions
    {
        /// <summary>
        /// The messages of an exception and of all its inner exceptions, one a line
        /// </summary>
        public static string ToAllMessages(this Exception exception)
        {
            var sb = new StringBuilder();
            for (var e = exception; e != null; e = e.InnerException)
                sb.AppendLine(e.Message);
            return sb.ToString();
        }
    }
}
