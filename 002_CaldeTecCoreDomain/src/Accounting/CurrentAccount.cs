/*
 * Holds one current account as a stored entity. It carries name, national id and tax fields, two
 * parallel address blocks marked 1 and 2, phones and email, a payment term, a contract flag, an
 * amount, a status and audit fields. Each foreign-key id sits beside its virtual navigation
 * property: StatusId with Status, CreatedUserId with CreatedUser, LastUpdatedByUserId with
 * LastUpdatedByUser. Two collections, for bank accounts and for vehicle links, are created on
 * first read and are never null.
 */
using CaldeTec.Core.Domain.BankAccounts;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Accounting
{
    /// <summary>
    /// Current account of a person or firm: contact data, bank accounts and the vehicles tied to it.
    /// </summary>
    public class CurrentAccount : BaseEntity
    {
        /// <summary>
        /// Backing field for CurrentAccountBankAccounts. It stays null until the getter first runs,
        /// and the getter then stores an empty list here.
        /// </summary>
        private ICollection<BankAccount> _currentAccountBankAccounts;
        /// <summary>
        /// Backing field for CurrentAccountTransportVehicles. Like the field above, it is filled
        /// lazily by its getter.
        /// </summary>
        private ICollection<TransportVehicleCurrentAccount> _currentAccountTransportVehicles;

        public string Name { get; set; }
        public string Description { get; set; }
        public string NationalId { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City1Name { get; set; }
        public string Town1Name { get; set; }
        public string PostalCode1 { get; set; }
        public string City2Name { get; set; }
        public string Town2Name { get; set; }
        public string PostalCode2 { get; set; }
        public string Phone { get; set; }
        public string MobilePhone { get; set; }
        public string Email { get; set; }
        public string TaxOffice { get; set; }
        public string TaxNumber { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// Nullable, so an account can be stored with no birth date.
        /// </summary>
        public DateTime? Birthdate { get; set; }
        public string PaymentTerm { get; set; }
        public string IntegrationNumber { get; set; }
        public bool IsContracted { get; set; }
        /// <summary>
        /// A decimal value, so amounts are kept exactly in base ten with no binary rounding.
        /// Nothing in this class updates it from other rows.
        /// </summary>
        public decimal TotalAmount { get; set; }
        public int StatusId { get; set; }
        /// <summary>
        /// A flag stored with the row; setting it does not remove the row here.
        /// </summary>
        public bool IsDeleted { get; set; }
        public int CreatedUserId { get; set; }
        /// <summary>
        /// Nullable, unlike CreatedUserId, so an account can exist with no last updater;
        /// LastUpdatedByUser is then null.
        /// </summary>
        public int? LastUpdatedByUserId { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }

        public virtual CurrentAccountStatus Status { get; set; }
        public virtual User CreatedUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }

        public virtual ICollection<BankAccount> CurrentAccountBankAccounts
        {
            // On the first read an empty List is created and kept, so later reads return the same
            // instance and callers can Add without a null check.
            get { return _currentAccountBankAccounts ?? (_currentAccountBankAccounts = new List<BankAccount>()); }
            // The protected setter lets only this class or a subclass replace the whole
            // collection.
            protected set { _currentAccountBankAccounts = value; }
        }

        public virtual ICollection<TransportVehicleCurrentAccount> CurrentAccountTransportVehicles
        {
            // Same lazy pattern: the first read stores an empty List, and that list is returned
            // from then on.
            get { return _currentAccountTransportVehicles ?? (_currentAccountTransportVehicles = new List<TransportVehicleCurrentAccount>()); }
            protected set { _currentAccountTransportVehicles = value; }
        }
    }
}
