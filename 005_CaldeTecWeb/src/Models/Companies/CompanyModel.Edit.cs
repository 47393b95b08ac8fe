/*
 * Edit-form model for a company: scalar fields, name strings alongside several Ids, nested models
 * for transportation licenses, the registering user, the category and a new credit transaction,
 * and option lists for drop-downs. The constructor creates every collection and nested model so a
 * view can render without null checks. CompanyValidator checks bound input, and CompanyStatus is a
 * typed view over the stored CompanyStatusId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.Membership;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Validators.Companies;

namespace CaldeTec.Web.Models.Companies
{
    /// <summary>
    /// Links the model to CompanyValidator, which FluentValidation's MVC integration runs when this
    /// model is bound; no validation attributes sit on the properties here.
    /// </summary>
    [Validator(typeof(CompanyValidator))]
    public class CompanyModel : BaseAppEntityModel
    {
        /// <summary>
        /// Every list starts empty and every nested model starts as a fresh default instance, so
        /// views can iterate and read nested fields without null checks.
        /// </summary>
        public CompanyModel()
        {
            CompanyTransportationLicensesModel = new List<CompanyTransportationLicenseModel>();
            NewCompanyTransportationLicenseModel = new CompanyTransportationLicenseModel();
            RegisteredByUserModel = new UserModel();
            CompanyCategoryModel = new CompanyCategoryModel();
            NewUserCreditTransactionModel = new UserCreditTransactionModel();
            AvailableCompanyCategories = new List<SelectListItem>();
            AvailableCountries = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableTowns = new List<SelectListItem>();
            AvailableVehicleAssignmentAuthorizationOptions = new List<SelectListItem>();
        }

        /// <summary>
        /// Nullable so a company can have no picture; the Picture template renders the editor, and
        /// PictureUrl is a separate string not derived from PictureId here.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.Picture")]
        [UIHint("Picture")]
        public int? PictureId { get; set; }
        public string PictureUrl { get; set; }

        /// <summary>
        /// CompanyCategoryId and CompanyCategoryName share one resource key, so both show the same
        /// label; the same Id/Name pairing repeats for the registering user, country, city, town
        /// and status.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.CompanyCategory")]
        public int CompanyCategoryId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.CompanyCategory")]
        public string CompanyCategoryName { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.CompanyName")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.RegisteredByUser")]
        public int RegisteredByUserId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.RegisteredByUser")]
        public string RegisteredByUserFullname { get; set; }

        /// <summary>
        /// AllowHtml lets ASP.NET request validation accept markup in Phone, Fax, Address and
        /// PostalCode; without it, such values are rejected on binding.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.Phone")]
        [AllowHtmlAttribute]
        public string Phone { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.Fax")]
        [AllowHtmlAttribute]
        public string Fax { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.Address")]
        [AllowHtmlAttribute]
        public string Address { get; set; }


        /// <summary>
        /// Country, city and town Ids are nullable so each can stay unselected.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.Country")]
        public int? CountryId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.Country")]
        public string CountryName { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.City")]
        public int? CityId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.City")]
        public string CityName { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.Town")]
        public int? TownId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.Town")]
        public string TownName { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.PostalCode")]
        [AllowHtmlAttribute]
        public string PostalCode { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.TaxNumber")]
        public string TaxNumber { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.TaxOffice")]
        public string TaxOffice { get; set; }

        /// <summary>
        /// Both prices are nullable decimals, so an unset price stays null rather than 0;
        /// SpecialTransportServiceFeeFormatted is a separate string not computed here.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.KmDifferencePrice")]
        public decimal? KmDifferencePrice { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.SpecialTransportServiceFee")]
        public decimal? SpecialTransportServiceFee { get; set; }

        public string SpecialTransportServiceFeeFormatted { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.TransportInsuranceEnabled")]
        public bool TransportInsuranceEnabled { get; set; }


        [AppResourceDisplayName("Web.Companies.Fields.SpecialPaymentTerms")]
        public string SpecialPaymentTerms { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.PaymentPeriod")]
        public string PaymentPeriod { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.CurrentCredits")]
        public int CurrentCredits { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.IsBlocked")]
        public bool IsBlocked { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.IsShipperAssignVehicle")]
        public bool IsShipperAssignVehicle { get; set; }

        /// <summary>
        /// The stored integer; CompanyStatus reads and writes through it, so setting either one
        /// changes both.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.CompanyStatus")]
        public int CompanyStatusId { get; set; }
        /// <summary>
        /// Plain casts in both directions: CompanyStatusId 3 reads as (CompanyStatus)3 with no
        /// exception, even if the enum defines no member 3, and assigning an enum value stores its
        /// underlying integer.
        /// </summary>
        public CompanyStatus CompanyStatus
        {
            get { return (CompanyStatus)CompanyStatusId; }
            set { CompanyStatusId = (int)value; }
        }

        [AppResourceDisplayName("Web.Companies.Fields.CompanyStatus")]
        public string CompanyStatusName { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.RejectReason")]
        public string RejectReason { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.ApprovedDate")]
        public DateTime? ApprovedDate { get; set; }

        /// <summary>
        /// IsFirstSaved and PendingLicenseCount carry no display attribute, so they have no
        /// resource label.
        /// </summary>
        public bool IsFirstSaved { get; set; }

        public int PendingLicenseCount { get; set; }

        /// <summary>
        /// UetdsUsername and UetdsPassword, like ShellUserID and ShellPassword below, are plain
        /// string properties with a resource label and no other attribute.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.Fields.UetdsUsername")]
        public string UetdsUsername { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.UetdsPassword")]
        public string UetdsPassword { get; set; }

        /// <summary>
        /// Takes its label key from the TransportVehicles group and uses the Document editor
        /// template; null means no file.
        /// </summary>
        [AppResourceDisplayName("Web.TransportVehicles.Fields.TemplateFileId")]
        [UIHint("Document")]
        public int? TemplateFileId { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.CompanyCode")]
        public string CompanyCode { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.BranchCode")]
        public string BranchCode { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.ShellUserID")]
        public string ShellUserID { get; set; }

        [AppResourceDisplayName("Web.Companies.Fields.ShellPassword")]
        public string ShellPassword { get; set; }




        /// <summary>
        /// Existing license entries as a list, while NewCompanyTransportationLicenseModel holds one
        /// blank entry built in the constructor.
        /// </summary>
        public IList<CompanyTransportationLicenseModel> CompanyTransportationLicensesModel { get; set; }

        public CompanyTransportationLicenseModel NewCompanyTransportationLicenseModel { get; set; }

        /// <summary>
        /// A full nested user model next to the flat RegisteredByUserId and
        /// RegisteredByUserFullname; nothing here keeps them in step.
        /// </summary>
        public UserModel RegisteredByUserModel { get; set; }

        public CompanyCategoryModel CompanyCategoryModel { get; set; }

        public UserCreditTransactionModel NewUserCreditTransactionModel { get; set; }

        public IList<SelectListItem> AvailableCompanyCategories { get; set; }

        public IList<SelectListItem> AvailableCountries { get; set; }

        public IList<SelectListItem> AvailableCities { get; set; }

        public IList<SelectListItem> AvailableTowns { get; set; }

        /// <summary>
        /// The five option lists use MVC's SelectListItem, not this project's SelectListItemModel.
        /// </summary>
        public IList<SelectListItem> AvailableVehicleAssignmentAuthorizationOptions { get; set; }
         
    }
}
