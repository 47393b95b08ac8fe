/*
 * Lookup row for destination types, with a name and flags for loading, unloading, active and
 * standard that are not kept exclusive.
 */
namespace CaldeTec.Core.Domain.TransportRequests
{
    public class TransportRequestDestinationType: BaseEntity
    {
        public string DestinationType { get; set; }
        public bool IsLoadingDestination { get; set; }
        public bool IsUnloadingDestination { get; set; }
        public bool IsActive { get; set; }
        public bool IsStandart { get; set; }
    }
}
