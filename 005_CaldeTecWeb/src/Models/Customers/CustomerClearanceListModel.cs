/*
 * Holds the filter values and dropdown options for a customer clearance search screen. The MVC
 * model binder fills the Search properties from the posted form, and the Available lists supply
 * the entries the view shows as choices.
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
    /// <summary>
    /// The Validator attribute links CustomerClearanceListModelValidator to this type, so
    /// FluentValidation's MVC integration can find its rules when the model is bound.
    /// </summary>
    [Validator(typeof(CustomerClearanceListModelValidator))]
    public class CustomerClearanceListModel : BaseAppModel
    {
        /// <summary>
        /// All four option lists start empty rather than null, so a view can enumerate them even
        /// when no options have been added.
        /// </summary>
        public CustomerClearanceListModel()
        {
            AvailableCompanies = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableApprovementStatuses = new List<SelectListItem>();
            AvailableWarehouses = new List<SelectListItem>();
            // The approval filter starts at -1 instead of null, so a newly created model already
            // carries that value.
            SearchIsApproved = -1;
        }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.Company")]
        public int? SearchCompanyId { get; set; }
        [AppResourceDisplayName("Web.CustomerClearance.Fields.Customer")]
        public int? SearchCustomerId { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.ClearanceDate")]
        [UIHint("DateTime")]
        public DateTime? SearchClearanceDateFrom { get; set; }
        /// <summary>
        /// Upper bound of the clearance date range, paired with SearchClearanceDateFrom and without
        /// a display name of its own. Both bounds are nullable, so either end of the range can stay
        /// open.
        /// </summary>
        [UIHint("DateTime")]
        public DateTime? SearchClearanceDateTo { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.ApprovedDate")]
        [UIHint("DateTime")]
        public DateTime? SearchApprovedDate { get; set; }

        [AppResourceDisplayName("Web.CustomerClearance.Fields.IsApproved")]
        public int? SearchIsApproved { get; set; }

        [AppResourceDisplayName("Web.TransportVehicleClearance.Fields.TransportDestination")]
        public int? SearchTransportDestinationId { get; set; }

        public IList<SelectListItem> AvailableCompanies { get; set; }

        public IList<SelectListItem> AvailableCustomers { get; set; }

        public IList<SelectListItem> AvailableApprovementStatuses { get; set; }

        public IList<SelectListItem> AvailableWarehouses { get; set; }
    }
}
