/*
 * Form model for a company's transportation license record: notes, approval state, the linked
 * company, license and document ids, a public-holiday flag, and lock and edit flags, with audit
 * values as display strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Companies
{
    public class CompanyTransportationLicenseModel : BaseTmsEntityModel
    {
        public CompanyTransportationLicenseModel()
        {
            LanguageId = 1;
        }

        public override int Id { get; set; }

        /// <summary>
        /// AllowHtml lets the notes hold markup without MVC request validation rejecting the post,
        /// and MultilineText makes editor templates render a text area.
        /// </summary>
        [DataType(DataType.MultilineText)]
        [AllowHtml]
        [Display(Name = "Web.Companies.TransportationLicences.Fields.TransportationLicenseNotes")]
        public string TransportationLicenseNotes { get; set; }

        [Display(Name = "Web.Companies.TransportationLicences.Fields.ApprovedDate")]
        public DateTime? ApprovedDate { get; set; }

        [Display(Name = "Web.Companies.TransportationLicences.Fields.IsApproved")]
        public bool IsApproved { get; set; }

        [Display(Name = "Web.Companies.TransportationLicences.Fields.ApprovedBy")]
        public int? ApprovedByUserId { get; set; }
        /// <summary>
        /// Display text for the approving user, kept beside the numeric ApprovedByUserId.
        /// </summary>
        public string ApprovedBy { get; set; }

        public int? CompanyId { get; set; }

        public int? TransportationLicenseId { get; set; }

        public int LanguageId { get; set; }

        /// <summary>
        /// UIHint selects a display or editor template named Download; the id is nullable here, and
        /// CompanyTransportationLicenseValidator rejects a model without a document.
        /// </summary>
        [Display(Name = "Web.Companies.TransportationLicences.Fields.DocumentId")]
        [UIHint("Download")]
        public int? DocumentId { get; set; }

        [Display(Name = "Web.Companies.TransportationLicences.Fields.IsPublicholidayActive")]
        public bool IsPublicholidayActive { get; set; }

        [Display(Name = "Web.Companies.TransportationLicences.Fields.IsActive")]
        public bool IsActive { get; set; }

        public bool IsLocked { get; set; }
        public bool CantEdit { get; set; }

        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }

        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }
}
