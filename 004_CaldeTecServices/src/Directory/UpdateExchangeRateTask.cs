/*
 * Refreshes stored currency exchange rates from live rates when auto-update is enabled in
 * settings. Execute looks up the code of the configured primary exchange-rate currency, fetches
 * live rates quoted against it, and writes each rate onto the stored currency with the same code,
 * saving through the currency service.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Tasks;

namespace CaldeTec.Services.Directory
{
    public class UpdateExchangeRateTask : ITask
    {
        private readonly ICurrencyService _currencyService;
        private readonly CurrencySettings _currencySettings;

        public UpdateExchangeRateTask(ICurrencyService currencyService,
            CurrencySettings currencySettings)
        {
            _currencyService = currencyService;
            _currencySettings = currencySettings;
        }

        /// <summary>
        /// Executes a task
        /// </summary>
        public void Execute()
        {
            if (!_currencySettings.AutoUpdateEnabled)
                return;

            var primaryExchangeRateCurrency =
                _currencyService.GetCurrencyById(_currencySettings.PrimaryExchangeRateCurrencyId).CurrencyCode;
            var exchangeRates = _currencyService.GetCurrencyLiveRates(primaryExchangeRateCurrency);

            foreach (var exchangeRate in exchangeRates)
            {
                var currency = _currencyService.GetCurrencyByCode(exchangeRate.CurrencyCode);
                // Live rates whose code matches no stored currency are skipped, not added.
                if (currency == null)
                    continue;

                currency.Rate = exchangeRate.Rate;
                // Records local time of this refresh.
                currency.UpdatedOn = System.DateTime.Now;
                _currencyService.UpdateCurrency(currency);
            }
        }
    }
}
