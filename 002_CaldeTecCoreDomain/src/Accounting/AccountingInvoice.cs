/*
 * Describes an invoice issued by a vendor company, which may be tied to a credit transaction or a
 * membership package. It carries the amount, currency, payment state and billing state. Status
 * values are stored as integer ids, with enum-typed wrappers over some of them. Virtual navigation
 * properties point to the related company, currency, bank account and updating user.
 */
using CaldeTec.Core.Domain.BankAccounts;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Accounting
{
    public class AccountingInvoice : BaseEntity
    {
        public int VendorCompanyId { get; set; }
        public int? UserCreditTransactionId { get; set; }
        public int? MembershipPackageId { get; set; }
        public int? CreditsCount { get; set; }
        public decimal? PricePerCredit { get; set; }
        public decimal Price { get; set; }
        public decimal InvoiceAmount { get; set; }
        public int CurrencyId { get; set; }
        public int? InvoicingPeriod { get; set; }
        public DateTime InvoiceDate { get; set; }
        public string InvoiceSerialNumber { get; set; }
        public bool IsPaymentReceived { get; set; }
        public int InvoiceStatusId { get; set; }
        public int PaymentTypeId { get; set; }

        /// <summary>
        /// Reads and writes PaymentTypeId by casting. An id that PaymentType does not define casts
        /// without error to an unnamed enum value. Setting this property overwrites the stored id.
        /// </summary>
        public PaymentType PaymentType
        {
            get => (PaymentType)PaymentTypeId;
            set => PaymentTypeId = (int)value;
        }

        public int? BankAccountId { get; set; }
        public DateTime? PaymentReceivedDate { get; set; }
        public string InvoicingNote { get; set; }
        public string InvoiceDescription { get; set; }
        public DateTime? InvoicePaymentDueDate { get; set; }
        public int BillStatusId { get; set; }

        /// <summary>
        /// The same cast-through wrapper, over BillStatusId. BillStatusId is the stored value, and
        /// a new object holds zero until it is set.
        /// </summary>
        public BillStatus BillStatus
        {
            get => (BillStatus)BillStatusId;
            set => BillStatusId = (int)value;
        }

        public DateTime? BilledDate { get; set; }
        public DateTime? RefundedDate { get; set; }
        public bool IsDeleted { get; set; }

        /// <summary>
        /// RecordUpdateDate and LastUpdatedByUserId are non-nullable here, so every row carries an
        /// updater id and an update time.
        /// </summary>
        public DateTime RecordUpdateDate { get; set; }
        public int LastUpdatedByUserId { get; set; }

        public virtual Company VendorCompany { get; set; }
        public virtual UserCreditTransaction UserCreditTransaction { get; set; }
        public virtual MembershipPackage MembershipPackage { get; set; }
        public virtual Currency Currency { get; set; }
        public virtual InvoiceStatus InvoiceStatus { get; set; }

        public virtual BankAccount BankAccount { get; set; }

        public virtual User LastUpdatedByUser { get; set; }
    }
}
