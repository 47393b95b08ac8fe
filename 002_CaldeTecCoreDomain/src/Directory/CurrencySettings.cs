/*
 * Plain settings object that picks the primary store currency and the primary exchange-rate
 * currency by id, with label and auto-update switches.
 */
using CaldeTec.Core.Configuration;

namespace CaldeTec.Core.Domain.Directory
{
    /// <summary>
    /// Currency settings.
    /// </summary>
    public class CurrencySettings : ISettings
    {
        public bool DisplayCurrencyLabel { get; set; }
        public int PrimaryStoreCurrencyId { get; set; }
        public int PrimaryExchangeRateCurrencyId { get; set; }
        public bool AutoUpdateEnabled { get; set; }
    }
}
