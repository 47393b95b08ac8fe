/*
 * Tracks one transportation license held by a company. It records the uploaded document, who
 * uploaded it and when, and its approval state with the approving user and date.
 */
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Companies
{
    public class CompanyTransportationLicense : BaseEntity
    {
        public int CompanyId { get; set; }
        public int TransportationLicenseId { get; set; }
        public int? DocumentId { get; set; }
        public int? UploadedByUserId { get; set; }
        public DateTime? UploadedDate { get; set; }
        public int ApprovalStatusId { get; set; }

        /// <summary>
        /// Casts ApprovalStatusId to and from DocumentApprovalStatus. ApprovalStatusId is the
        /// stored value, and a new object holds zero until it is set.
        /// </summary>
        public DocumentApprovalStatus ApprovalStatus
        {
            get => (DocumentApprovalStatus)ApprovalStatusId;
            set => ApprovalStatusId = (int)value;
        }
        public int? ApprovedByUserId { get; set; }
        public DateTime? ApprovedDate { get; set; }

        public virtual Company Company { get; set; }
        public virtual TransportationLicense TransportationLicense { get; set; }
        public virtual Document Document { get; set; }
        public virtual User UploadedByUser { get; set; }
        public virtual User ApprovedByUser { get; set; }
    }
}
