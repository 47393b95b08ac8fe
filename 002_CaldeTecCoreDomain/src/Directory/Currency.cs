/*
 * Holds one currency: code, symbol, display locale, custom format, a rate, a published flag, an
 * order position and timestamps.
 */
using System;

namespace CaldeTec.Core.Domain.Directory
{
    /// <summary>
    /// Currency with its exchange rate to the primary exchange-rate currency.
    /// </summary>
    public class Currency : BaseEntity
    {
        public string Name { get; set; }
        public string CurrencyCode { get; set; }
        public string CurrencySymbol { get; set; }
        public string DisplayLocale { get; set; }
        public string CustomFormatting { get; set; }
        /// <summary>
        /// Decimal, so the rate is kept exactly in base ten. Nothing here guards against a zero or
        /// negative rate.
        /// </summary>
        public decimal Rate { get; set; }
        public bool Published { get; set; }
        public int DisplayOrder { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
    }
}
