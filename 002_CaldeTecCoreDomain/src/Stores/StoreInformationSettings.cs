/*
 * Plain settings object implementing ISettings, holding a closed-store switch and the default
 * theme name.
 */
using CaldeTec.Core.Configuration;

namespace CaldeTec.Core.Domain.Stores
{
    /// <summary>
    /// Store information settings.
    /// </summary>
    public class StoreInformationSettings : ISettings
    {
        public bool StoreClosed { get; set; }
        public string DefaultStoreTheme { get; set; }
    }
}
