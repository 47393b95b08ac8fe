/*
 * Carries a company API configuration between views and the CompanyApi entity. It adds a
 * display-only CompanyName and edit and select flags, and it replaces the entity's audit ids and
 * dates with display strings. The Validator attribute names CompanyApiModelValidator as this
 * model's validator, which requires a company and a non-empty ApiName that is unique within that
 * company. Display names are resource keys in the same scheme that the validator passes to the
 * localization service.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework.Mvc;
using System.ComponentModel.DataAnnotations;
using CaldeTec.Web.Validators.Companies;

namespace CaldeTec.Web.Models.Companies
{
    [Validator(typeof(CompanyApiModelValidator))]
    public class CompanyApiModel : BaseTmsEntityModel
    {
        /// <summary>
        /// This is nullable here although the entity's CompanyId is a plain int, so an unselected
        /// company binds as null and the validator's NotEmpty rule rejects it.
        /// </summary>
        [Display(Name = "Web.CompanyApi.Fields.Company")]
        public int? CompanyId { get; set; }
        public string CompanyName { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.ApiName")]
        public string ApiName { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.BaseUrl")]
        public string BaseUrl { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.UserEmail")]
        public string UserEmail { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.VKN")]
        public string VKN { get; set; }

        /// <summary>
        /// DataType.Password makes MVC editor templates render this field as a masked password
        /// input.
        /// </summary>
        [Display(Name = "Web.CompanyApi.Fields.Password")]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.Token")]
        public string Token { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.RefreshToken")]
        public string RefreshToken { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.PreparingCreditInvoiceTransaction")]
        public string PreparingCreditInvoiceTransaction { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.PreparingProformaInvoiceTransaction")]
        public string PreparingProformaInvoiceTransaction { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.GetCreditInvoiceListTransaction")]
        public string GetCreditInvoiceListTransaction { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.GetProformaInvoiceListTransaction")]
        public string GetProformaInvoiceListTransaction { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.PreparingSalesWaybillTransaction")]
        public string PreparingSalesWaybillTransaction { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.GetCreditInvoiceHtmlTransaction")]
        public string GetCreditInvoiceHtmlTransaction { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.GetProformaInvoiceHtmlTransaction")]
        public string GetProformaInvoiceHtmlTransaction { get; set; }

        [Display(Name = "Web.CompanyApi.Fields.GetDeliveryNoteHtmlTransaction")]
        public string GetDeliveryNoteHtmlTransaction { get; set; }

        public bool IsActive { get; set; }

        public bool CantSelect { get; set; }

        public bool CantEdit { get; set; }

        /// <summary>
        /// The creator and updater are carried as text, not as the entity's user ids and DateTime
        /// values.
        /// </summary>
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }

        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
}
