/*
 * Holds one account at a bank. It stores the account number, IBAN and SWIFT code, branch details
 * with optional country, city and town ids, and default, active and deleted flags.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.BankAccounts
{
    public class BankAccount : BaseEntity
    {
        /// <summary>
        /// BankId is required and is paired with the Bank navigation below. The branch location ids
        /// are nullable, so a branch may have no country, city or town set.
        /// </summary>
        public int BankId { get; set; }
        public string BankAccountName { get; set; }
        public string BankBranchName { get; set; }
        public string BankBranchCode { get; set; }
        public string BankAccountNumber { get; set; }
        public string BankAccountIban { get; set; }
        public string BankAccountSwiftCode { get; set; }
        public string BankAccountOwnerName { get; set; }
        public int? BankBranchCountryId { get; set; }
        public int? BankBranchCityId { get; set; }
        public int? BankBranchTownId { get; set; }
        /// <summary>
        /// IsDefault is a plain flag. Nothing in this type keeps it unique among the accounts of a
        /// bank.
        /// </summary>
        public bool IsDefault { get; set; }
        public bool IsActive { get; set; }

        public bool IsDeleted { get; set; }
        public DateTime RecordUpdateDate { get; set; }
        public int LastUpdatedByUserId { get; set; }

        public virtual Bank Bank { get; set; }
        public virtual Country BankBranchCountry { get; set; }
        public virtual City BankBranchCity { get; set; }
        public virtual Town BankBranchTown { get; set; }
        public virtual User LastUpdatedByUser { get; set; }

    }
}
