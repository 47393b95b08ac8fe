using System;

namespace CaldeTec.Services.Catalog
{
    /// <summary>
    /// Represents a rounding helper
    /// </summary>
    public static class RoundingHelper
    {
        /// <summary>
        /// Round the price value to two decimals
        /// </summary>
        /// <param name="value">Price value</param>
        /// <returns>Rounded value</returns>
        public static decimal RoundPrice(decimal value)
        {
            // Math.Round defaults to banker's rounding: 2.345 becomes 2.34 and 2.355 becomes 2.36.
            return Math.Round(value, 2);
        }
    }
}
