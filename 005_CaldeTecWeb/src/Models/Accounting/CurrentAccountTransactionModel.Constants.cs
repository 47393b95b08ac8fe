using System.Collections.Generic;
using CaldeTec.Core;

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

    /// <summary>
    /// Display colours of a balance status (creditor or debtor), as CSS colour values.
    /// </summary>
    public static class CurrentAccountStatusColorCodes
    {
        public const string Creditor = "#2e7d32";
        public const string Deptor = "#c62828";
    }

    /// <summary>
    /// Icons of a balance status (creditor or debtor), as CSS classes.
    /// </summary>
    public static class CurrentAccountStatusIcons
    {
        public const string Creditor = "fa fa-arrow-circle-up";
        public const string Deptor = "fa fa-arrow-circle-down";
    }

    /// <summary>
    /// Kinds of current account holder (a person of either gender, or a company). The name is
    /// what the current account stores and shows.
    /// </summary>
    public class CurrentAccountGenderType
    {
        public static readonly CurrentAccountGenderType MALE = new CurrentAccountGenderType(1, "Erkek");
        public static readonly CurrentAccountGenderType FEMALE = new CurrentAccountGenderType(2, "Kadın");
        public static readonly CurrentAccountGenderType COMPANY = new CurrentAccountGenderType(3, "Şirket");

        /// <summary>
        /// All kinds, in the order of the drop-down.
        /// </summary>
        public static readonly IList<CurrentAccountGenderType> ALL = new List<CurrentAccountGenderType> { MALE, FEMALE, COMPANY };

        private CurrentAccountGenderType(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }

        public string Name { get; }
    }
}
