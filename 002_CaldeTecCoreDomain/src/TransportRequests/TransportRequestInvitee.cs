/*
 * Records one company invited to a transport request, who invited it and when, with a deletion
 * flag and dates.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportRequests
{
    public class TransportRequestInvitee : BaseEntity
    {
        public int InvitedCompanyId { get; set; }
        public int TransportRequestId { get; set; }
        public int InvitedByUserId { get; set; }
        public DateTime InvitationDate { get; set; }
        /// <summary>
        /// Setting the flag does not fill RecordDeletedDate; each is assigned on its own.
        /// </summary>
        public bool IsDeleted { get; set; }
        public DateTime? RecordDeletedDate { get; set; }
        public DateTime? RecordUpdateDate { get; set; }


        #region Navigation properties

        public virtual Company InvitedCompany { get; set; }
        public virtual TransportRequest TransportRequest { get; set; }
        public virtual User InvitedByUser { get; set; }

        #endregion
    }
}
