using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Plugins;
using CaldeTec.Services.Configuration;

namespace CaldeTec.Services.Directory
{
    /// <summary>
    /// Reads the daily rates list at the URL of the setting "exchangerateprovider.url": XML with
    /// Currency elements (attribute CurrencyCode, elements Unit and ForexBuying, the price in
    /// Turkish lira), and gives the rate of each currency against the asked one
    /// </summary>
    public partial class ExchangeRateProvider : IExchangeRateProvider
    {
        #region Constants

        /// <summary>
        /// Setting key of the rates URL
        /// </summary>
        public const string UrlSettingKey = "exchangerateprovider.url";

        #endregion

        #region Fields

        private readonly ISettingService _settingService;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public ExchangeRateProvider(ISettingService settingService)
        {
            this._settingService = settingService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the rates against exchangeRateCurrencyCode; with no URL set, none
        /// </summary>
        public virtual IList<ExchangeRate> GetCurrencyLiveRates(string exchangeRateCurrencyCode)
        {
            var url = _settingService.GetSettingByKey<string>(UrlSettingKey);
            if (string.IsNullOrWhiteSpace(url))
                return new List<ExchangeRate>();

            string xml;
            using (var client = new WebClient())
            {
                xml = client.DownloadString(url);
            }

            var document = XDocument.Parse(xml);
            var updatedOn = DateTime.Now;

            //lira per unit of each currency
            var liraPrices = new Dictionary<string, decimal>(StringComparer.InvariantCultureIgnoreCase) { { "TRY", 1M } };
            foreach (var currency in document.Descendants("Currency"))
            {
                var code = (string)currency.Attribute("CurrencyCode");
                var unit = (string)currency.Element("Unit");
                var buying = (string)currency.Element("ForexBuying");
                if (string.IsNullOrEmpty(code) || string.IsNullOrWhiteSpace(buying))
                    continue;

                var price = decimal.Parse(buying, CultureInfo.InvariantCulture);
                var units = string.IsNullOrWhiteSpace(unit) ? 1M : decimal.Parse(unit, CultureInfo.InvariantCulture);
                if (price > 0 && units > 0)
                    liraPrices[code] = price / units;
            }

            if (!liraPrices.TryGetValue(exchangeRateCurrencyCode, out var basePrice))
                throw new Exception(string.Format("The rates list has no rate of {0}", exchangeRateCurrencyCode));

            return liraPrices.Select(p => new ExchangeRate
            {
                CurrencyCode = p.Key,
                Rate = Math.Round(basePrice / p.Value, 4),
                UpdatedOn = updatedOn
            }).ToList();
        }

        /// <summary>
        /// Gets or sets the plugin descriptor
        /// </summary>
        public virtual PluginDescriptor PluginDescriptor { get; set; }

        /// <summary>
        /// Install plugin: nothing to install
        /// </summary>
        public virtual void Install()
        {
        }

        /// <summary>
        /// Uninstall plugin: nothing to remove
        /// </summary>
        public virtual void Uninstall()
        {
        }

        #endregion
    }
}
