/*
 * Carries the search filters and dropdown choices for an accounting invoice list screen. MVC binds
 * it from the filter form, and the FluentValidation validator named in the attribute checks it.
 * Each filter is a nullable id, a string or a From/To date pair, so an unset field arrives as
 * null. The one exception is the payment-received filter, a plain int the constructor seeds to -1.
 * The Available lists hold the option items a view renders into selects, and the Search ids are
 * chosen from them. The constructor creates them all empty, so code filling or rendering them
 * needs no null check.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Accounting;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Accounting
{
    /// <summary>
    /// The Validator attribute ties this model to AccountingInvoiceListValidator, which
    /// FluentValidation's MVC integration runs when the model is bound from a request.
    /// </summary>
    [Validator(typeof(AccountingInvoiceListValidator))]
    public class AccountingInvoiceListModel : BaseAppModel
    {
        public AccountingInvoiceListModel()
        {
            // This filter is an int rather than int?, so it can never be null like the others.
            // Setting -1 here gives a freshly built model a value other than the int default of 0.
            this.SearchIsPaymentReceived = -1;

            this.AvailableVendorCompanies = new List<SelectListItem>();
            this.AvailableIsPaymentReceived = new List<SelectListItem>();
            this.AvailableInvoiceStatus = new List<SelectListItem>();
            this.AvailablePaymentTypes = new List<SelectListItem>();
            this.AvailableBanks = new List<SelectListItem>();
            this.AvailableBankAccounts = new List<SelectListItem>();
            this.AvailableBillStatus = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.VendorCompany")]
        public int? SearchVendorCompanyId { get; set; }

        /// <summary>
        /// Each date filter is a From/To pair, and only the From half carries the display name.
        /// Both halves use the DateNullable template through UIHint and are nullable, so either end
        /// of the range may be left open.
        /// </summary>
        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoiceDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchInvoiceDateFrom { get; set; }
        [UIHint("DateNullable")]
        public DateTime? SearchInvoiceDateTo { get; set; }


        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoiceSerialNumber")]
        public string SearchInvoiceSerialNumber { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.IsPaymentReceived")]
        public int SearchIsPaymentReceived { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoiceStatus")]
        public int? SearchInvoiceStatusId { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.PaymentType")]
        public int? SearchPaymentTypeId { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.Bank")]
        public int? SearchBankId { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.BankAccount")]
        public int? SearchBankAccountId { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.PaymentReceivedDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchPaymentReceivedDateFrom { get; set; }
        [UIHint("DateNullable")]
        public DateTime? SearchPaymentReceivedDateTo { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.InvoicePaymentDueDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchInvoicePaymentDueDateFrom { get; set; }
        [UIHint("DateNullable")]
        public DateTime? SearchInvoicePaymentDueDateTo { get; set; }
        
        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.BillStatus")]
        public int? SearchBillStatusId { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.BilledDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchBilledDateFrom { get; set; }
        [UIHint("DateNullable")]
        public DateTime? SearchBilledDateTo { get; set; }

        [AppResourceDisplayName("Web.Accounting.Invoice.Fields.RefundedDate")]
        [UIHint("DateNullable")]
        public DateTime? SearchRefundedDateFrom { get; set; }
        [UIHint("DateNullable")]
        public DateTime? SearchRefundedDateTo { get; set; }


        /// <summary>
        /// Option lists for the filter dropdowns. They start empty and nothing in this class fills
        /// them.
        /// </summary>
        public IList<SelectListItem> AvailableVendorCompanies { get; set; }
        public IList<SelectListItem> AvailableIsPaymentReceived { get; set; }
        public IList<SelectListItem> AvailableInvoiceStatus { get; set; }
        public IList<SelectListItem> AvailablePaymentTypes { get; set; }
        public IList<SelectListItem> AvailableBanks { get; set; }
        public IList<SelectListItem> AvailableBankAccounts { get; set; }
        public IList<SelectListItem> AvailableBillStatus { get; set; }
    }
}
