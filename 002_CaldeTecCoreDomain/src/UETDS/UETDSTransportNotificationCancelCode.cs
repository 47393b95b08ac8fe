/*
 * Lookup entity pairing a text cancel code with its description, with a soft-delete flag and
 * creation and update audit stamps; its update pair is named UpdatedByUserId and UpdatedByUser.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.UETDS
{
    public class UETDSTransportNotificationCancelCode : BaseEntity
    {
        public string CancelCode { get; set; }
        public string CancelCodeDescription { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? UpdatedByUserId { get; set; }



        public virtual User CreatedByUser { get; set; }
        public virtual User UpdatedByUser { get; set; }
    }
}
