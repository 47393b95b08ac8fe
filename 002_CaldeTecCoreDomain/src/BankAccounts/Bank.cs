/*
 * Represents a bank, which may be tied to an operating country. It holds the bank's accounts,
 * active and deleted flags, and the last user to update it.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.BankAccounts
{
    public class Bank : BaseEntity
    {
        public string BankName { get; set; }
        public int? OperatingCountryId { get; set; }

        public bool IsActive { get; set; }

        public bool IsDeleted { get; set; }
        public DateTime RecordUpdateDate { get; set; }
        public int LastUpdatedByUserId { get; set; }

        public virtual Country OperatingCountry { get; set; }
        public virtual User LastUpdatedByUser { get; set; }

        private ICollection<BankAccount> _bankAccounts;

        /// <summary>
        /// Creates an empty list on the first read, so callers can add accounts without a null
        /// check. Later reads return the same list instance, so added items persist.
        /// </summary>
        public virtual ICollection<BankAccount> BankAccounts
        {
            get => _bankAccounts ?? (_bankAccounts = new List<BankAccount>());
            protected set => _bankAccounts = value;
        }
    }
}
