/*
 * Lookup row for bid statuses, with a description and separate flags for default, closed,
 * accepted, denied, revised, cancelled, active and standard; the class keeps no rule between the
 * flags.
 */
namespace CaldeTec.Core.Domain.TransportRequests
{
    public class TransportRequestBiddingStatus: BaseEntity
    {
        public string BiddingStatusDescription { get; set; }
        public bool IsDefaultStatus { get; set; }
        public bool IsBiddingClosed { get; set; }
        public bool IsBiddingAccepted { get; set; }
        public bool IsBiddingDenied { get; set; }
        public bool IsBiddingRevised { get; set; }
        public bool IsBiddingCancelled { get; set; }
        public bool IsActive { get; set; }
        public bool IsStandart { get; set; }
    }
}
