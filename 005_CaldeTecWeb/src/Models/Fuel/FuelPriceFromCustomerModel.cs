/*
 * Carries one customer fuel price for the edit form and the grid. The company, customer and
 * loading destination come as nullable ids chosen from the three select lists, along with their
 * names for display, the price, the validity range and audit fields. FluentValidation checks it
 * through FuelPriceFromCustomerModelValidator when MVC binds it.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Fuel;

namespace CaldeTec.Web.Models.Fuel
{
    /// <summary>
    /// Per-litre fuel price (tax included) agreed with a customer for a loading destination over
    /// a date range.
    /// </summary>
    [Validator(typeof(FuelPriceFromCustomerModelValidator))]
    public partial class FuelPriceFromCustomerModel : BaseAppEntityModel
    {
        /// <summary>
        /// The select lists start empty rather than null, so a view can enumerate them before a
        /// factory fills them.
        /// </summary>
        public FuelPriceFromCustomerModel()
        {
            AvailableCompanies = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableTransportDestinations = new List<SelectListItem>();
        }

        /// <summary>
        /// Id and name share one resource key, so the drop-down and the text column carry the same
        /// label; a drop-down left on an empty value binds as null.
        /// </summary>
        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.Company")]
        public int? CompanyId { get; set; }
        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.Company")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.Customer")]
        public int? CustomerId { get; set; }
        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.Customer")]
        public string CustomerName { get; set; }

        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.TransportDestination")]
        public int? TransportDestinationId { get; set; }
        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.TransportDestination")]
        public string TransportDestinationName { get; set; }

        /// <summary>
        /// Both ends of the range are nullable, so a posted empty date binds as null instead of
        /// causing a binding error.
        /// </summary>
        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.EffectiveFromDate")]
        public DateTime? EffectiveFromDate { get; set; }

        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.EffectiveToDate")]
        public DateTime? EffectiveToDate { get; set; }

        /// <summary>
        /// Not nullable, so it reads 0 until a price is set.
        /// </summary>
        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.FuelPricePerLiterWithTax")]
        public decimal FuelPricePerLiterWithTax { get; set; }

        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        public IList<SelectListItem> AvailableCompanies { get; set; }
        public IList<SelectListItem> AvailableCustomers { get; set; }
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
    }
}
