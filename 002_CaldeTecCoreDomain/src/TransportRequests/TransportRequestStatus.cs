/*
 * Lookup row for request statuses, with a description, a display order and independent flags for
 * default, published, cancelled, active and standard.
 */
namespace CaldeTec.Core.Domain.TransportRequests
{
    public class TransportRequestStatus : BaseEntity
    {
        public string StatusDescription { get; set; }
        public bool IsDefaultStatus { get; set; }
        public bool IsPublished { get; set; }
        public bool IsCancelled { get; set; }
        public int DisplayOrder { get; set; }
        public bool IsActive { get; set; }
        public bool IsStandart { get; set; }
    }
}
