/*
 * Describes one company's invitation to a transport request and is validated through
 * TransportRequestInviteeValidator. Each id is paired with a display string under the same
 * resource key: company name, request number and the inviting user's full name.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportRequests;
using System;
using System.Web;

namespace CaldeTec.Web.Models.TransportRequests
{
    [Validator(typeof(TransportRequestInviteeValidator))]
    public class TransportRequestInviteeModel : BaseAppEntityModel
    {
        /// <summary>
        /// Only the invited company id is nullable. TransportRequestId and InvitedByUserId are
        /// plain ints and always hold a value, zero if never set.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Invitees.Fields.InvitedCompany")]
        public int? InvitedCompanyId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Invitees.Fields.InvitedCompany")]
        public string InvitedCompanyName { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Invitees.Fields.TransportRequest")]
        public int TransportRequestId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Invitees.Fields.TransportRequest")]
        public string TransportRequestNumber { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Invitees.Fields.InvitedByUser")]
        public int InvitedByUserId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Invitees.Fields.InvitedByUser")]
        public string InvitedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Invitees.Fields.InvitationDate")]
        public DateTime InvitationDate { get; set; }

        /// <summary>
        /// IsDeleted is paired with a nullable RecordDeletedDate. Unlike the file model, no
        /// deleting user is recorded here, and RecordUpdateDate is likewise nullable.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordDeletedDate")]
        public DateTime? RecordDeletedDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }
    }
}
