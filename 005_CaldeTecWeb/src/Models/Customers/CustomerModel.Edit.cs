/*
 * Holds one customer's editable fields together with audit data and the option lists for its
 * location dropdowns. Each location is kept twice: once as an id for the selected dropdown value
 * and once as a name for display. Both members of each pair share one resource label. Validation
 * rules come from CustomerModelValidator through the FluentValidation attribute.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Customers;

namespace CaldeTec.Web.Models.Customers
{
    [Validator(typeof(CustomerModelValidator))]
    public class CustomerModel : BaseAppEntityModel
    {
        /// <summary>
        /// The option lists are created empty so the view never sees null. The countries, cities
        /// and towns have to be added to them from outside this class.
        /// </summary>
        public CustomerModel()
        {
            AvailableCountries = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableTowns = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.Customers.Fields.CustomerName")]
        public string CustomerName { get; set; }

        //Location

        [AppResourceDisplayName("Web.Customers.Fields.Country")]
        public int? CountryId { get; set; }

        /// <summary>
        /// Display counterpart of CountryId. It uses the same label key, so both properties render
        /// with the same caption.
        /// </summary>
        [AppResourceDisplayName("Web.Customers.Fields.Country")]
        public string CountryName { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.City")]
        public int? CityId { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.City")]
        public string CityName { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.Town")]
        public int? TownId { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.Town")]
        public string TownName { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.Address")]
        public string Address { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.Phone")]
        public string Phone { get; set; }
        /// <summary>
        /// FormattedPhone has no display name attribute. It is a separate string beside the raw
        /// Phone value, and this model does not derive it from Phone.
        /// </summary>
        public string FormattedPhone { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.Fax")]
        public string Fax { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.Email")]
        public string Email { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.Notes")]
        public string Notes { get; set; }

        /// <summary>
        /// A non-nullable int, so it reads 0 until it is set.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public int AddedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        /// <summary>
        /// Unlike RecordUpdateDate, this DateTime is not nullable, so an unset value is
        /// DateTime.MinValue rather than null.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime RecordAddedDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? RecordUpdateDate { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.CustomerAccountCode")]
        public string CustomerAccountCode { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.TaxOffice")]
        public string TaxOffice { get; set; }

        [AppResourceDisplayName("Web.Customers.Fields.TaxNumber")]
        public string TaxNumber { get; set; }

        public IList<SelectListItem> AvailableCountries { get; set; }

        public IList<SelectListItem> AvailableCities { get; set; }

        public IList<SelectListItem> AvailableTowns { get; set; }
    }
}
