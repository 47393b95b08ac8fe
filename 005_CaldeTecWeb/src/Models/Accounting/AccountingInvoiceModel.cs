/*
 * Holds one accounting invoice for display and editing: its vendor company, the credit or
 * membership purchase it bills, amounts, currency, payment and billing state, and audit fields.
 * Ids travel with name or formatted-text companions that this class never derives, so whatever
 * builds the model must set both halves together. PaymentType and BillStatus are enum views over
 * the stored int ids rather than separate state. The constructor creates the nested company and
 * credit-transaction models and the dropdown lists up front, so views can read them without null
 * checks. AccountingInvoiceValidator checks posted input through FluentValidation.
 */
using FluentValidation.Attributes;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Membership;
using CaldeTec.Web.Validators.Accounting;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Accounting
{
    [Validator(typeof(AccountingInvoiceValidator))]
    public class AccountingInvoiceModel : BaseAppEntityModel
    {
        public AccountingInvoiceModel()
        {
            // Nested models are built here so a view can bind to VendorCompanyModel or
            // UserCreditTransactionModel properties without first checking for null.
            VendorCompanyModel = new CompanyModel();
            this.UserCreditTransactionModel = new UserCreditTransactionModel();

            this.AvailableInvoiceStatus = new List<SelectListItem>();
            this.AvailablePaymentTypes = new List<SelectListItem>();
            this.AvailableBillStatus = new List<SelectListItem>();
            this.AvailableBanks = new List<SelectListItem>();
            this.AvailableBankAccounts = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.VendorCompany")]
        public int VendorCompanyId { get; set; }
        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.VendorCompany")]
        public string VendorCompanyName { get; set; }

        /// <summary>
        /// This id is nullable, so an invoice can exist without a linked credit transaction. The
        /// same holds for the membership package, credit count and price per credit below.
        /// </summary>
        public int? UserCreditTransactionId { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.MembershipPackage")]
        public int? MembershipPackageId { get; set; }
        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.MembershipPackage")]
        public string MembershipPackageName { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.CreditsCount")]
        public int? CreditsCount { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.PricePerCredit")]
        public decimal? PricePerCredit { get; set; }
        /// <summary>
        /// Display text for PricePerCredit. Nothing in this class keeps it in step with the
        /// decimal, so changing one without the other shows a mismatched value.
        /// </summary>
        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.PricePerCredit")]
        public string PricePerCreditFormatted { get; set; }


        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.Price")]
        public decimal Price { get; set; }
        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.Price")]
        public string PriceFormatted { get; set; }


        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoiceAmount")]
        public decimal InvoiceAmount { get; set; }
        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoiceAmount")]
        public string InvoiceAmountFormatted { get; set; }

        /// <summary>
        /// The currency is held as an id plus a code; the decimal amounts above carry no currency
        /// of their own.
        /// </summary>
        public int CurrencyId { get; set; }
        public string CurrencyCode { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoicingPeriod")]
        public int? InvoicingPeriod { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoiceDate")]
        public DateTime InvoiceDate { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoiceSerialNumber")]
        public string InvoiceSerialNumber { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.IsPaymentReceived")]
        public bool IsPaymentReceived { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoiceStatus")]
        public int InvoiceStatusId { get; set; }
        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoiceStatus")]
        public string InvoiceStatusName { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.PaymentType")]
        public int PaymentTypeId { get; set; }
        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.PaymentType")]
        public string PaymentTypeName { get; set; }

        /// <summary>
        /// Reads and writes PaymentTypeId by a straight cast, so the two can never disagree. An id
        /// with no matching enum member still casts without error, e.g. a stored 99 becomes
        /// (PaymentType)99.
        /// </summary>
        public PaymentType PaymentType
        {
            get { return (PaymentType)PaymentTypeId; }
            set { PaymentTypeId = (int)value; }
        }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.Bank")]
        public int? BankId { get; set; }
        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.Bank")]
        public string BankName { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.BankAccount")]
        public int? BankAccountId { get; set; }
        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.BankAccount")]
        public string BankAccountInfo { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.PaymentReceivedDate")]
        [UIHint("DateNullable")]
        public DateTime? PaymentReceivedDate { get; set; }



        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoicingNote")]
        public string InvoicingNote { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoiceDescription")]
        public string InvoiceDescription { get; set; }


        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoicePaymentDueDate")]
        public DateTime? InvoicePaymentDueDate { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.BillStatus")]
        public int BillStatusId { get; set; }
        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.BillStatus")]
        public string BillStatusName { get; set; }
        /// <summary>
        /// Same pattern as PaymentType: BillStatusId is the only storage, and setting BillStatus
        /// overwrites it.
        /// </summary>
        public BillStatus BillStatus
        {
            get { return (BillStatus)BillStatusId; }
            set { BillStatusId = (int)value; }
        }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.BilledDate")]
        [UIHint("DateNullable")]
        public DateTime? BilledDate { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.RefundedDate")]
        [UIHint("DateNullable")]
        public DateTime? RefundedDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime RecordUpdateDate { get; set; }
        /// <summary>
        /// Preformatted forms of RecordUpdateDate, left for the code that builds the model to fill.
        /// </summary>
        public string RecordUpdateDateFormatted { get; set; }
        public string RecordUpdateDateRelativeFormat { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int LastUpdatedByUserId { get; set; }
        public string LastUpdatedByUserFullName { get; set; }

        /// <summary>
        /// A plain settable flag, not computed from InvoicePaymentDueDate here. It reflects only
        /// what the model's builder assigns.
        /// </summary>
        public bool IsInvoicePaymentDueDatePassed { get; set; }
        public CompanyModel VendorCompanyModel { get; set; }
        public string VendorCompanyRegisteredUserEmail { get; set; }
        public UserCreditTransactionModel UserCreditTransactionModel { get; set; }

        /// <summary>
        /// Option lists for the edit form's dropdowns, created empty by the constructor.
        /// </summary>
        public IList<SelectListItem> AvailableInvoiceStatus { get; set; }
        public IList<SelectListItem> AvailablePaymentTypes { get; set; }
        public IList<SelectListItem> AvailableBillStatus { get; set; }
        public IList<SelectListItem> AvailableBanks { get; set; }
        public IList<SelectListItem> AvailableBankAccounts { get; set; }
    }
}
