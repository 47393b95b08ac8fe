using System;
using System.Globalization;

namespace CaldeTec.Core
{
    /// <summary>
    /// Conversions of stored text values (such as generic attributes)
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Converts the text to an int
        /// </summary>
        /// <param name="value">Text</param>
        /// <returns>The number, or 0 when the text is not one</returns>
        public static int ToInt(this string value)
        {
            return int.TryParse(value, out var result) ? result : 0;
        }

        /// <summary>
        /// Converts the text to a bool
        /// </summary>
        /// <param name="value">Text</param>
        /// <returns>The value, or false when the text is not "true" or "false"</returns>
        public static bool ToBool(this string value)
        {
            return bool.TryParse(value, out var result) && result;
        }

        /// <summary>
        /// Converts the text to a date
        /// </summary>
        /// <param name="value">Text</param>
        /// <param name="defaultValue">The value when the text is not a date</param>
        /// <returns>The date</returns>
        public static DateTime ToDateTime(this string value, DateTime defaultValue)
        {
            return DateTime.TryParse(value, out var result) ? result : defaultValue;
        }

        /// <summary>
        /// Formats the text with the arguments, culture-invariant
        /// </summary>
        /// <param name="format">Format text</param>
        /// <param name="args">Arguments</param>
        /// <returns>The formatted text</returns>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }
    }
}
