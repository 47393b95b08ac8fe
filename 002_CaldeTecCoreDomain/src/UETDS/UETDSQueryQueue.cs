/*
 * Queue row tying a query to one company and one transport order, with a system expedition id,
 * retry counters, first and last run times and any error text. The process type and notification
 * status are stored as integer ids and exposed through enum properties that cast in both
 * directions, so only the id columns hold state.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.TransportOrders;
using System;

namespace CaldeTec.Core.Domain.UETDS
{
    public class UETDSQueryQueue : BaseEntity
    {
        public int CompanyId { get; set; }
        public int TransportOrderId { get; set; }
        public int UETDSProcessTypeId { get; set; }
        /// <summary>
        /// Casting an id with no matching enum member gives an unnamed enum value rather than
        /// throwing, so unexpected stored ids pass through unchanged.
        /// </summary>
        public UETDProcessType UETDSProcessType
        {
            get
            {
                return (UETDProcessType)this.UETDSProcessTypeId;
            }
            set
            {
                this.UETDSProcessTypeId = (int)value;
            }
        }
        public int TransportNotificationStatusId { get; set; }
        public TransportNotificationStatus TransportNotificationStatus
        {
            get
            {
                return (TransportNotificationStatus)this.TransportNotificationStatusId;
            }
            set
            {
                this.TransportNotificationStatusId = (int)value;
            }
        }
        public long SystemExpeditionId { get; set; }
        public DateTime CreatedOn { get; set; }
        public int RetryNumber { get; set; }
        public int RetryCount { get; set; }
        public DateTime? FirstQueryRunDate { get; set; }
        public DateTime? LastQueryRunDate { get; set; }
        public string ErrorDescription { get; set; }
        public bool IsDeleted { get; set; }



        public virtual Company Company { get; set; }
        public virtual TransportOrder TransportOrder { get; set; }
    }
}
