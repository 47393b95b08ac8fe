/*
 * Enumerates how often content changes, from Always (0) to Never (6). Each member carries an
 * EnumFriendlyName attribute that holds its display text.
 */
using CaldeTec.Core;

namespace CaldeTec.Services.Seo
{
    public enum UpdateFrequency
    {
        [EnumFriendlyName("Sürekli")]
        Always = 0,

        [EnumFriendlyName("Saatlik")]
        Hourly = 1,

        [EnumFriendlyName("Günlük")]
        Daily = 2,

        [EnumFriendlyName("Haftalık")]
        Weekly = 3,

        [EnumFriendlyName("Aylık")]
        Monthly = 4,

        [EnumFriendlyName("Yıllık")]
        Yearly = 5,

        [EnumFriendlyName("Asla")]
        Never = 6
    }
}
