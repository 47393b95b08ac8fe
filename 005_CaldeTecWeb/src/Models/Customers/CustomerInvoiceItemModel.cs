/*
 * Carries one invoice line between the application and its views as plain properties, each tagged
 * with a display-name attribute that takes a resource key. It has no logic of its own, so every
 * value, including the formatted price and the user full names, is whatever the code building the
 * model sets.
 */
using System;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Customers
{
    public class CustomerInvoiceItemModel : BaseAppEntityModel
    {
        /// <summary>
        /// The numeric id and the invoice number text below share one resource key, so both show
        /// the same label.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Item.Fields.CustomerInvoice")]
        public int CustomerInvoiceId { get; set; }
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Item.Fields.CustomerInvoice")]
        public string CustomerInvoiceNumber { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Item.Fields.InvoiceItemNumber")]
        public string InvoiceItemNumber { get; set; }
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Item.Fields.InvoiceItemDescription")]
        public string InvoiceItemDescription { get; set; }
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Item.Fields.UnitQuantity")]
        public int UnitQuantity { get; set; }
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Item.Fields.UnitPrice")]
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// A string set separately from UnitPrice under the same label; nothing here keeps the two
        /// in step, so whoever changes the price must also refresh this text.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Item.Fields.UnitPrice")]
        public string FormattedUnitPrice { get; set; }
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Item.Fields.ItemQuantity")]
        public int ItemQuantity { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Nullable, as is LastUpdatedByUserId, so a line that was never updated carries null
        /// rather than a default date or a zero id.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }
    }
}
