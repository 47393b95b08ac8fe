using System.Collections.Generic;
using CaldeTec.Core.Domain.Directory;

namespace CaldeTec.Services.Directory
{
    /// <summary>
    /// Currency service
    /// </summary>
    public partial interface ICurrencyService
    {
        /// <summary>
        /// Gets a currency
        /// </summary>
        Currency GetCurrencyById(int currencyId);

        /// <summary>
        /// Gets a currency by code
        /// </summary>
        Currency GetCurrencyByCode(string currencyCode);

        /// <summary>
        /// Gets all currencies
        /// </summary>
        IList<Currency> GetAllCurrencies(bool showHidden = false);

        /// <summary>
        /// Updates a currency
        /// </summary>
        void UpdateCurrency(Currency currency);

        /// <summary>
        /// Gets the live rates of the currencies against the given one
        /// </summary>
        IList<ExchangeRate> GetCurrencyLiveRates(string exchangeRateCurrencyCode);
    }
}
