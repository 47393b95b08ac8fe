/*
 * Maps TransportDestinationDistance, a decimal distance between a begin and an end destination,
 * supplied by a distance provider and stamped with the creating and last-updating users. Only the
 * provider link cascades on delete. The other links leave dependent rows in place and make the
 * database reject the delete.
 */
using CaldeTec.Core.Domain.TransportDestinations;

namespace CaldeTec.Data.Mapping.TransportDestinations
{
    public class TransportDestinationDistanceMap : AppEntityTypeConfiguration<TransportDestinationDistance>
    {
        public TransportDestinationDistanceMap()
        {
            HasKey(x => x.Id);

            Property(x => x.DistanceAmount)
                .HasPrecision(18, 2);

            // Begin and end both reference the destination table through separate foreign keys,
            // and cascade stays off on both so deleting one destination does not reach this table
            // by two paths.
            HasRequired(x => x.BeginTransportDestination)
                .WithMany()
                .HasForeignKey(x => x.BeginTransportDestinationId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.EndTransportDestination)
                .WithMany()
                .HasForeignKey(x => x.EndTransportDestinationId)
                .WillCascadeOnDelete(false);

            // The only cascading link in this file: deleting a provider also deletes every
            // distance row that names it.
            HasRequired(x => x.TransportDestinationDistanceProvider)
                .WithMany()
                .HasForeignKey(x => x.DistanceProviderId)
                .WillCascadeOnDelete(true);

            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);



        }
    }
}
