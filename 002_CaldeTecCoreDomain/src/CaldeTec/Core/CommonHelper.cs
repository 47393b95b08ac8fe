using System;

namespace CaldeTec.Core
{
    /// <summary>
    /// Represents a common helper
    /// </summary>
    public static partial class CommonHelper
    {
        #region Fields

        private static readonly Random _random = new Random();

        #endregion

        #region Methods

        /// <summary>
        /// Ensures that a string is not null
        /// </summary>
        /// <param name="str">Input string</param>
        /// <returns>Result: the string, or an empty string for null</returns>
        public static string EnsureNotNull(string str)
        {
            return str ?? string.Empty;
        }

        /// <summary>
        /// Ensures that a string does not exceed the maximum length
        /// </summary>
        /// <param name="str">Input string</param>
        /// <param name="maxLength">Maximum length</param>
        /// <param name="postfix">A string to add to the end if the original string was shortened</param>
        /// <returns>Input string if its length is OK; otherwise, the shortened string, postfix included</returns>
        public static string EnsureMaximumLength(string str, int maxLength, string postfix = null)
        {
            if (string.IsNullOrEmpty(str) || str.Length <= maxLength)
                return str;

            var keep = string.IsNullOrEmpty(postfix) ? maxLength : Math.Max(maxLength - postfix.Length, 0);
            return str.Substring(0, keep) + postfix;
        }

        /// <summary>
        /// Generates a random code of digits
        /// </summary>
        /// <param name="length">Length</param>
        /// <returns>Result string</returns>
        public static string GenerateRandomDigitCode(int length)
        {
            var digits = new char[length];
            lock (_random)
            {
                for (var i = 0; i < length; i++)
                    digits[i] = (char)('0' + _random.Next(10));
            }
            return new string(digits);
        }

        #endregion
    }
}
