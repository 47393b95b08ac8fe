/*
 * Customer form model: name, contact and tax details, nullable town, city, country and customer
 * type ids, an active flag, edit and select flags, and audit values as display strings. The
 * Validator attribute names CustomerModelValidator, which requires most fields and checks the name
 * and tax number against stored customers.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework.Mvc;
using System.ComponentModel.DataAnnotations;
using CaldeTec.Web.Validators.Customers;

namespace CaldeTec.Web.Models.Customers
{
    [Validator(typeof(CustomerModelValidator))]
    public class CustomerModel : BaseTmsEntityModel
    {
        public CustomerModel() { }

        /// <summary>
        /// The validator's uniqueness checks skip the stored customer whose Id equals this one, so
        /// saving an edited customer is not counted as a duplicate of itself.
        /// </summary>
        public override int Id { get; set; }

        [Display(Name = "Web.Customers.Fields.CustomerName")]
        public string CustomerName { get; set; }

        [Display(Name = "Web.Customers.Fields.Address")]
        public string Address { get; set; }

        [Display(Name = "Web.Customers.Fields.Phone")]
        public string Phone { get; set; }

        [Display(Name = "Web.Customers.Fields.WebSite")]
        public string WebSite { get; set; }

        [Display(Name = "Web.Customers.Fields.Fax")]
        public string Fax { get; set; }

        [Display(Name = "Web.Customers.Fields.TaxOffice")]
        public string TaxOffice { get; set; }

        [Display(Name = "Web.Customers.Fields.TaxNumber")]
        public string TaxNumber { get; set; }

        [Display(Name = "Web.Customers.Fields.Email")]
        public string Email { get; set; }

        [Display(Name = "Web.Customers.Fields.TownId")]
        public int? TownId { get; set; }
        [Display(Name = "Web.Customers.Fields.CityId")]
        public int? CityId { get; set; }
        [Display(Name = "Web.Customers.Fields.CountryId")]
        public int? CountryId { get; set; }
        /// <summary>
        /// CustomerModelValidator has no rule for this field, so it may stay null.
        /// </summary>
        [Display(Name = "Web.Customers.Fields.CustomerTypeId")]
        public int? CustomerTypeId { get; set; }

        [Display(Name = "Web.Customers.Fields.IsActive")]
        public bool IsActive { get; set; }

        public bool CantSelect { get; set; }

        public bool CantEdit { get; set; }

        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }

        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
}
