using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Plugins;
using System.Collections.Generic;

namespace CaldeTec.Services.Directory
{
    /// <summary>
    /// Defines an interface for exchange rate providers 
    /// </summary>
    public interface IExchangeRateProvider : IPlugin
    {

        /// <summary>
        /// Gets currency live rates
        /// </summary>
        /// <param name="exchangeRateCurrencyCode">Exchange rate currency code</param>
        /// <returns>Exchange rates</returns>
        IList<ExchangeRate> GetCurrencyLiveRates(string exchangeRateCurrencyCode);
    }
}
