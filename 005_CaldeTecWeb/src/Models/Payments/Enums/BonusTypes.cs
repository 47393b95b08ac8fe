/*
 * Three bonus types numbered 1 to 3, each carrying a display name through EnumFriendlyName.
 */
using CaldeTec.Core;

namespace CaldeTec.Web.Models.Payments.Enums
{
    public enum BonusTypes
    {
        [EnumFriendlyName("Şehir İçi Primi")]
        LocalBonus = 1,
        [EnumFriendlyName("Şehir Dışı Primi")]
        UpstateBonus = 2,
        [EnumFriendlyName("Kilometre Primi")]
        KilometerBonus = 3
    }
}
