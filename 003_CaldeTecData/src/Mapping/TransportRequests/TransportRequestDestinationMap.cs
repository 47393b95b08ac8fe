/*
 * Maps each stop of a transport request to a table named explicitly TransportRequestDestination. A
 * row belongs to one request, through that request's TransportRequestDestinations collection, and
 * points to a destination, a destination type and the user who added it.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportRequests;

public class TransportRequestDestinationMap : AppEntityTypeConfiguration<TransportRequestDestination>
{
    public TransportRequestDestinationMap()
    {
        ToTable("TransportRequestDestination");

        HasKey(x => x.Id);

        // This parent link has no cascade setting, so EF's convention decides; the links below
        // turn cascade off, so their target rows can't be deleted while a destination still refers
        // to them.
        HasRequired(x => x.TransportRequest).WithMany(y => y.TransportRequestDestinations)
            .HasForeignKey(x => x.TransportRequestId);

        HasRequired(x => x.TransportDestination).WithMany().HasForeignKey(x => x.TransportDestinationId)
            .WillCascadeOnDelete(false);
        HasRequired(x => x.TransportRequestDestinationType).WithMany()
            .HasForeignKey(x => x.TransportRequestDestinationTypeId).WillCascadeOnDelete(false);

        HasRequired(x => x.AddedByUser).WithMany().HasForeignKey(x => x.AddedByUserId).WillCascadeOnDelete(false);
    }
}
