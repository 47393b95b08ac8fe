/*
 * A plain currency-rate pair with no base class; it defaults to an empty code and a rate of 1.0,
 * and ToString prints the code, a space, then the rate.
 */
using System;

namespace CaldeTec.Core.Domain.Directory
{
    public class ExchangeRate
    {
        public ExchangeRate()
        {
            CurrencyCode = string.Empty;
            Rate = 1.0M;
        }

        public string CurrencyCode { get; set; }

        public decimal Rate { get; set; }

        public DateTime UpdatedOn { get; set; }

        public override string ToString()
        {
            return String.Format("{0} {1}", this.CurrencyCode, this.Rate);
        }
    }
}
