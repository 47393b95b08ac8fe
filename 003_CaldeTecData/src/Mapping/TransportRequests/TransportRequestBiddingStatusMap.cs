/*
 * Maps the bidding status lookup, keyed by Id, with a description that cannot be null and holds at
 * most 250 characters.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.TransportRequests;

namespace CaldeTec.Data.Mapping.TransportRequests;

public class TransportRequestBiddingStatusMap : AppEntityTypeConfiguration<TransportRequestBiddingStatus>
{
    public TransportRequestBiddingStatusMap()
    {
        HasKey(x => x.Id);

        Property(x => x.BiddingStatusDescription).IsRequired().HasMaxLength(250);
    }
}
