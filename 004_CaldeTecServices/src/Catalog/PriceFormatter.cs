using System.Globalization;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Services.Directory;

namespace CaldeTec.Services.Catalog
{
    /// <summary>
    /// Formats prices: the currency's custom format, else its display locale, else the amount
    /// followed by the currency code; without the currency, the amount with two decimals
    /// </summary>
    public partial class PriceFormatter : IPriceFormatter
    {
        #region Fields

        private readonly ICurrencyService _currencyService;
        private readonly CurrencySettings _currencySettings;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public PriceFormatter(ICurrencyService currencyService,
            CurrencySettings currencySettings)
        {
            this._currencyService = currencyService;
            this._currencySettings = currencySettings;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Formats the price in the primary store currency
        /// </summary>
        public virtual string FormatPrice(decimal price)
        {
            return FormatPrice(price, true);
        }

        /// <summary>
        /// Formats the price in the given currency
        /// </summary>
        public virtual string FormatPrice(decimal price, bool showCurrency, Currency targetCurrency)
        {
            return FormatPrice(price, showCurrency, targetCurrency, null);
        }

        /// <summary>
        /// Formats the price in the primary store currency
        /// </summary>
        public virtual string FormatPrice(decimal price, bool showCurrency)
        {
            return FormatPrice(price, showCurrency, _currencyService.GetCurrencyById(_currencySettings.PrimaryStoreCurrencyId));
        }

        /// <summary>
        /// Formats the price in the currency of the code
        /// </summary>
        public virtual string FormatPrice(decimal price, bool showCurrency, string currencyCode)
        {
            return FormatPrice(price, showCurrency, currencyCode, null);
        }

        /// <summary>
        /// Formats the price in the currency of the code
        /// </summary>
        public virtual string FormatPrice(decimal price, bool showCurrency, string currencyCode, Language language)
        {
            var currency = _currencyService.GetCurrencyByCode(currencyCode) ?? new Currency { CurrencyCode = currencyCode };
            return FormatPrice(price, showCurrency, currency, language);
        }

        /// <summary>
        /// Formats the price in the given currency
        /// </summary>
        public virtual string FormatPrice(decimal price, bool showCurrency, Currency targetCurrency, Language language)
        {
            price = RoundingHelper.RoundPrice(price);

            if (!showCurrency || targetCurrency == null)
                return price.ToString("N2");

            if (!string.IsNullOrEmpty(targetCurrency.CustomFormatting))
                return price.ToString(targetCurrency.CustomFormatting);

            if (!string.IsNullOrEmpty(targetCurrency.DisplayLocale))
                return price.ToString("C", new CultureInfo(targetCurrency.DisplayLocale));

            return string.Format("{0} ({1})", price.ToString("N2"), targetCurrency.CurrencyCode);
        }

        #endregion
    }
}
