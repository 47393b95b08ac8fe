/*
 * Filter model for a search screen of fuel prices given by customers. It holds nullable ids for
 * company, customer and transport destination, an effective date range, a price per liter with
 * tax, and the option lists for the three dropdowns. The constructor creates those lists empty, so
 * views never see null.
 */
using FluentValidation.Attributes;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Fuel;

namespace CaldeTec.Web.Models.Fuel
{
    public class FuelPriceFromCustomerListModel : BaseAppModel
    {
        public FuelPriceFromCustomerListModel()
        {
            AvailableCompanies = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableTransportDestinations = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.Company")]
        public int? SearchCompanyId { get; set; }

        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.Customer")]
        public int? SearchCustomerId { get; set; }

        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.TransportDestination")]
        public int? SearchTransportDestinationId { get; set; }

        /// <summary>
        /// Both effective dates are nullable, so either end of the range may be left blank and
        /// binds to null.
        /// </summary>
        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.EffectiveFromDate")]
        public DateTime? SearchEffectiveFromDate { get; set; }

        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.EffectiveToDate")]
        public DateTime? SearchEffectiveToDate { get; set; }

        [AppResourceDisplayName("Web.FuelPriceFromCustomer.Fields.FuelPricePerLiterWithTax")]
        public decimal? SearchFuelPricePerLiterWithTax { get; set; }
       
        public IList<SelectListItem> AvailableCustomers { get; set; }
        public IList<SelectListItem> AvailableCompanies { get; set; }
        public IList<SelectListItem> AvailableTransportDestinations { get; set; }
    }
}
