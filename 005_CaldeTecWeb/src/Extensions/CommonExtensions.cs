using System;
using System.Globalization;

namespace CaldeTec.Web.Extensions
{
    /// <summary>
    /// Small conversions used by the controllers and the UETDS task.
    /// </summary>
    public static class CommonExtensions
    {
        #region Methods

        /// <summary>
        /// Date in the form the UETDS service takes: dd/MM/yyyy.
        /// </summary>
        public static string CustomDateConverter(this DateTime value)
        {
            return value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Time of day in the form the UETDS service takes: HH:mm.
        /// </summary>
        public static string CustomTimeConverter(this DateTime value)
        {
            return value.ToString("HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when the value is null or holds the default of its type (0, DateTime.MinValue ...).
        /// </summary>
        public static bool IsNullOrDefault<T>(this T? value) where T : struct
        {
            return !value.HasValue || value.Value.Equals(default(T));
        }

        /// <summary>
        /// True when the text is null, empty or only white space.
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// True when the text has any character other than white space.
        /// </summary>
        public static bool HasValue(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Splits the text at the separator, dropping empty entries; a null or empty text gives an
        /// empty array.
        /// </summary>
        public static string[] SplitSafe(this string value, string separator)
        {
            if (string.IsNullOrEmpty(value))
                return new string[0];

            return value.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        }

        #endregion
    }
}
