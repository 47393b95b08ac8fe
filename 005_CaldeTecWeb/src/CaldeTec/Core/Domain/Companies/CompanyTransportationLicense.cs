/*
 * Links a company by id to a transportation license and an uploaded document, with approval state,
 * a public-holiday flag, an active flag and audit fields.
 */
using System;

namespace CaldeTec.Core.Domain.Companies
{
    public partial class CompanyTransportationLicense : BaseEntity
    {
        public override int Id { get; set; }
        public string TransportationLicenseNotes { get; set; }
        /// <summary>
        /// ApprovedDate and ApprovedByUserId are nullable, so a record can be stored before anyone
        /// has approved it.
        /// </summary>
        public DateTime? ApprovedDate { get; set; }
        public bool IsApproved { get; set; }
        public int? ApprovedByUserId { get; set; }
        public int CompanyId { get; set; }
        public int TransportationLicenseId { get; set; }
        public int DocumentId { get; set; }
        public bool IsPublicholidayActive { get; set; }
        public bool IsActive { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime Created { get; set; }
        public int? UpdatedByUserId { get; set; }
        public DateTime? Updated { get; set; }
        public bool Deleted { get; set; }
    }
}
