/*
 * Reads and updates currencies, and caches the currency list in two variants: all currencies and
 * published only. A lookup by code searches the cached full list. An update writes the row, clears
 * both cached lists and publishes an update event. Live rates are passed straight through from the
 * exchange rate provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Events;

namespace CaldeTec.Services.Directory
{
    /// <summary>
    /// Currency service over the Currency rows; live rates come from the exchange rate provider
    /// </summary>
    public partial class CurrencyService : ICurrencyService
    {
        #region Constants

        /// <summary>
        /// {0} is the showHidden flag, so the two variants are cached as "TMS.currency.all-True"
        /// and "TMS.currency.all-False".
        /// </summary>
        private const string CURRENCIES_ALL_KEY = "TMS.currency.all-{0}";
        private const string CURRENCIES_PATTERN_KEY = "TMS.currency.";

        #endregion

        #region Fields

        private readonly IRepository<Currency> _currencyRepository;
        private readonly IExchangeRateProvider _exchangeRateProvider;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public CurrencyService(IRepository<Currency> currencyRepository,
            IExchangeRateProvider exchangeRateProvider,
            ICacheManager cacheManager,
            IEventPublisher eventPublisher)
        {
            this._currencyRepository = currencyRepository;
            this._exchangeRateProvider = exchangeRateProvider;
            this._cacheManager = cacheManager;
            this._eventPublisher = eventPublisher;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a currency
        /// </summary>
        public virtual Currency GetCurrencyById(int currencyId)
        {
            // Id 0 is treated as no currency and returns null without a repository call.
            if (currencyId == 0)
                return null;

            return _currencyRepository.GetById(currencyId);
        }

        /// <summary>
        /// Gets a currency by code
        /// </summary>
        public virtual Currency GetCurrencyByCode(string currencyCode)
        {
            if (string.IsNullOrEmpty(currencyCode))
                return null;

            // Searches all currencies, unpublished ones included, ignoring case, so "usd" matches
            // a currency coded "USD"; the first match in display order wins.
            return GetAllCurrencies(true).FirstOrDefault(c => c.CurrencyCode.Equals(currencyCode, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Gets all currencies; unpublished ones only with showHidden
        /// </summary>
        public virtual IList<Currency> GetAllCurrencies(bool showHidden = false)
        {
            return _cacheManager.Get(string.Format(CURRENCIES_ALL_KEY, showHidden), () =>
            {
                var query = _currencyRepository.Table;
                if (!showHidden)
                    query = query.Where(c => c.Published);
                // Sorted by DisplayOrder with Id breaking ties, so two currencies at order 1 with
                // ids 3 and 7 come out as 3, then 7.
                return query.OrderBy(c => c.DisplayOrder).ThenBy(c => c.Id).ToList();
            });
        }

        /// <summary>
        /// Updates a currency
        /// </summary>
        public virtual void UpdateCurrency(Currency currency)
        {
            if (currency == null)
                throw new ArgumentNullException("currency");

            _currencyRepository.Update(currency);
            // Clears both cached lists, because a change to Published or DisplayOrder can move the
            // currency into or out of either list or change its place.
            _cacheManager.RemoveByPattern(CURRENCIES_PATTERN_KEY);
            _eventPublisher.EntityUpdated(currency);
        }

        /// <summary>
        /// Gets the live rates of the currencies against the given one
        /// </summary>
        public virtual IList<ExchangeRate> GetCurrencyLiveRates(string exchangeRateCurrencyCode)
        {
            // Not cached, so every call goes to the provider.
            return _exchangeRateProvider.GetCurrencyLiveRates(exchangeRateCurrencyCode);
        }

        #endregion
    }
}
