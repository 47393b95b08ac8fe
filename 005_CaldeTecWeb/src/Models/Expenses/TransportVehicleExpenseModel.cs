/*
 * Carries one expense against a transport vehicle. The expense can point to an expense type, a
 * transport order, a vehicle, a trailer and a vendor, each held as a nullable id for binding plus
 * a text field for display, with a matching option list to fill its dropdown. Amount, date, an
 * annual-fee flag with a year and renewal date, a comment and audit fields complete it.
 * TransportVehicleExpenseModelValidator checks posted values, and the constructor creates all five
 * option lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Expenses;
using System.Web.Mvc;
using CaldeTec.Web.Framework;

namespace CaldeTec.Web.Models.Expenses
{
    /// <summary>
    /// FluentValidation's attribute ties this model to TransportVehicleExpenseModelValidator, which
    /// runs when MVC validates the bound model.
    /// </summary>
    [Validator(typeof(TransportVehicleExpenseModelValidator))]
    public class TransportVehicleExpenseModel : BaseAppEntityModel
    {
        public TransportVehicleExpenseModel()
        {
            // Each option list starts empty, so a controller can add items before rendering
            // without a null check.
            AvailableExpenseTypes = new List<SelectListItem>();
            AvailableTransportOrders = new List<SelectListItem>();
            AvailableTransportVehicles = new List<SelectListItem>();
            AvailableTrailers = new List<SelectListItem>();
            AvailableVendors = new List<SelectListItem>();
        }

        /// <summary>
        /// Nullable ids let an unselected dropdown bind as null instead of 0; the paired name is
        /// only for display and shares the id's label, and the same pattern holds for the order,
        /// vehicle, trailer and vendor below.
        /// </summary>
        [AppResourceDisplayName("Web.Expenses.Fields.ExpenseType")]
        public int? ExpenseTypeId { get; set; }
        [AppResourceDisplayName("Web.Expenses.Fields.ExpenseType")]
        public string ExpenseTypeName { get; set; }

        [AppResourceDisplayName("Web.Expenses.Fields.TransportOrder")]
        public int? TransportOrderId { get; set; }
        [AppResourceDisplayName("Web.Expenses.Fields.TransportOrder")]
        public string TransportOrderNumber { get; set; }

        [AppResourceDisplayName("Web.Expenses.Fields.TransportVehicle")]
        public int? TransportVehicleId { get; set; }
        [AppResourceDisplayName("Web.Expenses.Fields.TransportVehicle")]
        public string TransportVehiclePlateNumber { get; set; }

        [AppResourceDisplayName("Web.Expenses.Fields.Trailer")]
        public int? TrailerId { get; set; }
        [AppResourceDisplayName("Web.Expenses.Fields.Trailer")]
        public string TrailerPlateNumber { get; set; }

        [AppResourceDisplayName("Web.Expenses.Fields.Vendor")]
        public int? VendorId { get; set; }
        [AppResourceDisplayName("Web.Expenses.Fields.Vendor")]
        public string VendorName { get; set; }

        /// <summary>
        /// ExpenseAmount holds the number, and the two string forms beside it share its label.
        /// </summary>
        [AppResourceDisplayName("Web.Expenses.Fields.ExpenseAmount")]
        public decimal ExpenseAmount { get; set; }
        [AppResourceDisplayName("Web.Expenses.Fields.ExpenseAmount")]
        public string ExpenseAmountFormatted { get; set; }
        [AppResourceDisplayName("Web.Expenses.Fields.ExpenseAmount")]
        public string ExpenseAmountUnFormatted { get; set; }

        /// <summary>
        /// UIHint picks the DateTime editor and display template, and the value is nullable so the
        /// date can be left empty.
        /// </summary>
        [UIHint("DateTime")]
        [AppResourceDisplayName("Web.Expenses.Fields.ExpenseDate")]
        public DateTime? ExpenseDate { get; set; }

        /// <summary>
        /// IsAnnualFee sits with ExpenseYear and RenewalDate, and since both are nullable, this
        /// model lets them stay empty whatever the flag says.
        /// </summary>
        [AppResourceDisplayName("Web.Expenses.Fields.IsAnnualFee")]
        public bool IsAnnualFee { get; set; }

        [AppResourceDisplayName("Web.Expenses.Fields.ExpenseYear")]
        public int? ExpenseYear { get; set; }

        [UIHint("DateTime")]
        [AppResourceDisplayName("Web.Expenses.Fields.RenewalDate")]
        public DateTime? RenewalDate { get; set; }

        /// <summary>
        /// Free text with no AllowHtml attribute, so MVC request validation applies to it on post.
        /// </summary>
        [AppResourceDisplayName("Web.Expenses.Fields.Comment")]
        public string Comment { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// CreatedOn is a plain DateTime while UpdatedOn and LastUpdatedByUserId are nullable, so
        /// an expense that was never changed can leave them null.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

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

        /// <summary>
        /// Dropdown sources, one for each nullable id above, in the same order.
        /// </summary>
        public IList<SelectListItem> AvailableExpenseTypes { get; set; }
        public IList<SelectListItem> AvailableTransportOrders { get; set; }
        public IList<SelectListItem> AvailableTransportVehicles { get; set; }
        public IList<SelectListItem> AvailableTrailers { get; set; }
        public IList<SelectListItem> AvailableVendors { get; set; }
    }
}
