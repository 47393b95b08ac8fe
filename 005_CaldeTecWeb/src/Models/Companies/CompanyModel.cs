/*
 * Company form model with name, contact and tax fields, a postal code, town, city and country ids,
 * an active flag, edit and select flags, and audit values as display strings. The Validator
 * attribute names CompanyValidator, which requires most of these fields and limits their lengths.
 */
using CaldeTec.Web.Framework.Mvc;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Companies;

namespace CaldeTec.Web.Models.Companies
{
    [Validator(typeof(CompanyValidator))]
    public partial class CompanyModel : BaseTmsEntityModel
    {

        public override int Id { get; set; }

        [Display(Name = "Web.Companies.Fields.CompanyName")]
        public string CompanyName { get; set; }

        [Display(Name = "Web.Companies.Fields.Address")]
        public string Address { get; set; }

        [Display(Name = "Web.Companies.Fields.Phone")]
        public string Phone { get; set; }

        [Display(Name = "Web.Companies.Fields.WebSite")]
        public string WebSite { get; set; }

        /// <summary>
        /// Fax is optional, but any value that is not null must be 7–50 characters long.
        /// </summary>
        [Display(Name = "Web.Companies.Fields.Fax")]
        public string Fax { get; set; }

        [Display(Name = "Web.Companies.Fields.TaxOffice")]
        public string TaxOffice { get; set; }

        [Display(Name = "Web.Companies.Fields.TaxNumber")]
        public string TaxNumber { get; set; }

        [Display(Name = "Web.Companies.Fields.Email")]
        public string Email { get; set; }

        /// <summary>
        /// PostalCode is optional: CompanyValidator only limits it to 5–50 characters, and a null
        /// value passes that check.
        /// </summary>
        [Display(Name = "Web.Companies.Fields.PostalCode")]
        public string PostalCode { get; set; }

        /// <summary>
        /// The three location ids are nullable, so an empty selection binds as null;
        /// CompanyValidator's NotEmpty rules then reject it.
        /// </summary>
        [Display(Name = "Web.Companies.Fields.TownId")]
        public int? TownId { get; set; }
        [Display(Name = "Web.Companies.Fields.CityId")]
        public int? CityId { get; set; }
        [Display(Name = "Web.Companies.Fields.CountryId")]
        public int? CountryId { get; set; }

        [Display(Name = "Web.Companies.Fields.IsActive")]
        public bool IsActive { get; set; }

        public bool CantSelect { get; set; }

        public bool CantEdit { get; set; }

        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }

        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
}
