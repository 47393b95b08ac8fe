/*
 * Carries one customer invoice header for display and editing: its date, creator, accounting
 * software status, quantities, VAT amount, number and comment. The status appears both as an id
 * with a name and as a list of dropdown options, and the VAT amount appears both as a decimal and
 * as preformatted text. Each pair is filled independently by the code that builds the model, since
 * the class itself derives nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using CaldeTec.Data;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Customers
{
    public class CustomerInvoiceModel : BaseAppEntityModel
    {
        #region Constructor
        public CustomerInvoiceModel()
        {
            // Starts the dropdown options empty so a view can enumerate them even when none are
            // added; the chosen value is held in AccountingSoftwareStatusId.
            AvailableAccountingSoftwareStatuses = new List<SelectListItem>();
        }
        #endregion

        #region Properties
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.CustomerClearanceId")]
        public int CustomerClearanceId { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.InvoiceDate")]
        [UIHint("DateTime")]
        public DateTime InvoiceDate { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.InvoiceCreatedByUser")]
        public int InvoiceCreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.InvoiceCreatedByUser")]
        public string InvoiceCreatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.AccountingSoftwareStatus")]
        public int AccountingSoftwareStatusId { get; set; }
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.AccountingSoftwareStatus")]
        public string AccountingSoftwareStatusName { get; set; }
        public IList<SelectListItem> AvailableAccountingSoftwareStatuses { get; set; }  // dropdown

        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.Quantity")]
        public int Quantity { get; set; }
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.VATAmount")]
        public decimal VATAmount { get; set; }
        /// <summary>
        /// Text counterpart of VATAmount under the same label; nothing here derives it from the
        /// decimal.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.VATAmount")]
        public string FormattedVATAmount { get; set; }
        /// <summary>
        /// Quantity and TotalQuantity are separate ints with no rule between them in this class.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.TotalQuantity")]
        public int TotalQuantity { get; set; }
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.InvoiceNumber")]
        public string InvoiceNumber { get; set; }
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.InvoiceComment")]
        public string InvoiceComment { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }
        #endregion
    }
}
