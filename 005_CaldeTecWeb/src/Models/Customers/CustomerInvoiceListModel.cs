/*
 * Holds the search filters for an invoice list and the choices for its accounting software status
 * dropdown, and is checked by the FluentValidation validator named in the Validator attribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Customers;

namespace CaldeTec.Web.Models.Customers
{
    [Validator(typeof(CustomerInvoiceListModelValidator))]
    public class CustomerInvoiceListModel : BaseAppModel
    {
        #region Constructor

        public CustomerInvoiceListModel()
        {
            // Starts the options list empty so a view can enumerate it before any items are added.
            AvailableAccountingSoftwareStatuses = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        #region Search

        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.InvoiceDateRange")]
        [UIHint("DateTime")]
        public DateTime? SearchInvoiceDateFrom { get; set; }
        /// <summary>
        /// Has no display-name attribute of its own; the range label above covers both dates.
        /// </summary>
        [UIHint("DateTime")]
        public DateTime? SearchInvoiceDateTo { get; set; }

        /// <summary>
        /// Nullable so a form posted with no status chosen binds to null rather than zero.
        /// </summary>
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.AccountingSoftwareStatus")]
        public int? SearchAccountingSoftwareStatusId { get; set; }
        [AppResourceDisplayName("Web.CustomerClearance.Invoice.Fields.InvoiceNumber")]
        public string SearchInvoiceNumber { get; set; }
        #endregion

        #region Select lists

        public IList<SelectListItem> AvailableAccountingSoftwareStatuses { get; set; }

        #endregion

        #endregion
    }
}
