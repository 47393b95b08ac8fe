/*
 * Maps the destination-type lookup to a table named TransportRequestDestinationType, keyed by Id,
 * with a type text that cannot be null and holds at most 50 characters.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.TransportRequests;

namespace CaldeTec.Data.Mapping.TransportRequests;

public class TransportRequestDestinationTypeMap : AppEntityTypeConfiguration<TransportRequestDestinationType>
{
    public TransportRequestDestinationTypeMap()
    {
        ToTable("TransportRequestDestinationType");

        HasKey(x => x.Id);

        Property(x => x.DestinationType).IsRequired().HasMaxLength(50);
    }
}
