/*
 * Describes one transportation license attached to a company: company and license Ids with display
 * strings, the uploaded document, who uploaded and approved it and when, and the approval state.
 * ApprovalStatus is a typed view over the stored ApprovalStatusId, and
 * CompanyTransportationLicenseValidator checks bound input.
 */
using System;
using System.ComponentModel.DataAnnotations;
using FluentValidation.Attributes;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Companies;

namespace CaldeTec.Web.Models.Companies
{
    
    [Validator(typeof(CompanyTransportationLicenseValidator))]
    public class CompanyTransportationLicenseModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.Companies.TransportationLicences.Company")]
        public int CompanyId { get; set; }

        [AppResourceDisplayName("Web.Companies.TransportationLicences.Company")]
        public string CompanyName { get; set; }

        [AppResourceDisplayName("Web.Companies.TransportationLicences.TransportationLicense")]
        public int TransportationLicenseId { get; set; }

        [AppResourceDisplayName("Web.Companies.TransportationLicences.TransportationLicense")]
        public string TransportationLicenseInfo { get; set; }

        /// <summary>
        /// Null means no document; DocumentUrl is a separate string not derived here.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.TransportationLicences.Document")]
        [UIHint("Document")]
        public int? DocumentId { get; set; }

        [AppResourceDisplayName("Web.Companies.TransportationLicences.Document")]
        public string DocumentUrl { get; set; }

        /// <summary>
        /// Uploader and approver Ids and dates are nullable, so each can stay empty until set.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.TransportationLicences.UploadedByUser")]
        public int? UploadedByUserId { get; set; }

        [AppResourceDisplayName("Web.Companies.TransportationLicences.UploadedByUser")]
        public string UploadedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Companies.TransportationLicences.UploadedDate")]
        public DateTime? UploadedDate { get; set; }

        /// <summary>
        /// Each date carries two preformatted strings filled elsewhere; nothing here derives them
        /// from UploadedDate or ApprovedDate.
        /// </summary>
        public string UploadedDateFormatted { get; set; }
        public string UploadedDateRelativeFormat { get; set; }



        [AppResourceDisplayName("Web.Companies.TransportationLicences.ApprovalStatus")]
        public int ApprovalStatusId { get; set; }
        /// <summary>
        /// Same int-backed pattern as the company status: the getter casts ApprovalStatusId, so 1
        /// becomes (DocumentApprovalStatus)1 with no range check, and the setter stores the enum's
        /// integer.
        /// </summary>
        public DocumentApprovalStatus ApprovalStatus
        {
            get { return (DocumentApprovalStatus)ApprovalStatusId; }
            set { ApprovalStatusId = (int)value; }
        }

        [AppResourceDisplayName("Web.Companies.TransportationLicences.ApprovalStatus")]
        public string ApprovalStatusName { get; set; }

        [AppResourceDisplayName("Web.Companies.TransportationLicences.ApprovedByUser")]
        public int? ApprovedByUserId { get; set; }

        [AppResourceDisplayName("Web.Companies.TransportationLicences.ApprovedByUser")]
        public string ApprovedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Companies.TransportationLicences.ApprovedDate")]
        public DateTime? ApprovedDate { get; set; }

        public string ApprovedDateFormatted { get; set; }
        public string ApprovedDateRelativeFormat { get; set; }
    }
}
