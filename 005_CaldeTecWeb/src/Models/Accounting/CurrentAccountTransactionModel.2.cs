using CaldeTec.Web.Framework;

namespace CaldeTec.Web.Models.Accounting
{
    /// <summary>
    /// Values start at 1, so a default of 0 matches no named status.
    /// </summary>
    public enum CurrentAccountStatusTypes
    {
        /// <summary>
        /// EnumFriendlyName holds the Turkish label shown to users; the member name stays as
        /// written.
        /// </summary>
        [EnumFriendlyName("Açık")]
        OPENED = 1,
        [EnumFriendlyName("Alacaklı")]
        CREDITOR = 2,
        [EnumFriendlyName("Borçlu")]
        DEPTOR = 3,
        [EnumFriendlyName("Fit")]
        FIT = 4,
        [EnumFriendlyName("Kapalı")]
        CLOSED = 5

    }

    /// <summary>
    /// Values start at 1, so 0 is not a valid transaction type.
    /// </summary>
    public enum CurrentAccountTransactionTypes
    {
        [EnumFriendlyName("Alacak")]
        Credit = 1,
        [EnumFriendlyName("Borç")]
        Dept = 2
    }
}
