/*
 * Holds a company's editable details: name, contact, address, tax, pricing, code and account
 * fields, plus a picture and location choices. CompanyInfoValidator checks posted values through
 * the Validator attribute. The five Available lists supply dropdown options for the nullable
 * country, city, town and load destination ids and the vehicle assignment setting. The constructor
 * creates only the country, city and town lists, so the other two are null until some caller
 * assigns them.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Users;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Users
{
    [Validator(typeof(CompanyInfoValidator))]
    public class CompanyInfoModel : BaseAppModel
    {
        /// <summary>
        /// Creating these three lists empty lets a view enumerate them without null checks even
        /// when no options were loaded.
        /// </summary>
        public CompanyInfoModel()
        {
            AvailableCompanyCountries = new List<SelectListItem>();
            AvailableCompanyCities = new List<SelectListItem>();
            AvailableCompanyTowns = new List<SelectListItem>();
        }

        public IList<SelectListItem> AvailableCompanyCountries { get; set; }
        public IList<SelectListItem> AvailableCompanyCities { get; set; }
        public IList<SelectListItem> AvailableCompanyTowns { get; set; }
        /// <summary>
        /// Not created by the constructor, so this and the next list stay null until assigned and a
        /// view enumerating them before then would throw.
        /// </summary>
        public IList<SelectListItem> AvailableLoadDestinations { get; set; }
        public IList<SelectListItem> AvailableVehicleAssignmentAuthorizationOptions { get; set; }

        /// <summary>
        /// Nullable, so no chosen destination binds to null instead of zero.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.AuthorizedLoadDestination")]
        public int? AuthorizedLoadDestinationId { get; set; }

        /// <summary>
        /// UIHint selects the editor template named Picture; null means no picture is set, with the
        /// URL carried separately for display.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.Picture")]
        [UIHint("Picture")]
        public int? CompanyPictureId { get; set; }
        public string CompanyPictureUrl { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.CompanyCategory")]
        public string CompanyCategoryName { get; set; }

        /// <summary>
        /// Plain int with no display-name attribute, so when unbound it stays zero.
        /// </summary>
        public int CompanyId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.CompanyName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// AllowHtml here and on fax, address and postal code lets values with characters such as
        /// &lt; or &amp; pass request validation.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.Phone")]
        [AllowHtml]
        public string CompanyPhone { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.Fax")]
        [AllowHtml]
        public string CompanyFax { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.Address")]
        [AllowHtml]
        public string CompanyAddress { get; set; }

        /// <summary>
        /// The country, city and town ids are nullable so each dropdown can post no selection
        /// without a binding error.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.Country")]
        public int? CompanyCountryId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.City")]
        public int? CompanyCityId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.Town")]
        public int? CompanyTownId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.PostalCode")]
        [AllowHtml]
        public string CompanyPostalCode { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.TaxNumber")]
        public string TaxNumber { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.TaxOffice")]
        public string TaxOffice { get; set; }

        /// <summary>
        /// Nullable decimal, so an empty field binds to null, which stays distinct from an entered
        /// price of 0.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.KmDifferencePrice")]
        public decimal? KmDifferencePrice { get; set; }

        /// <summary>
        /// An int despite the flag-like label key, so the posted value is a number, and it defaults
        /// to zero when unbound.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.IsShipperAssignVehicle")]
        public int ShipperAssignVehicleId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.UetdsUsername")]
        public string UetdsUsername { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.UetdsPassword")]
        public string UetdsPassword { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.CompanyCode")]
        public string CompanyCode { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.BranchCode")]
        public string BranchCode { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.ShellUserID")]
        public string ShellUserID { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.ShellPassword")]
        public string ShellPassword { get; set; }

    }
}
