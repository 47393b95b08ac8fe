/*
 * Maps TransportDestinationPaidRoad, an amount paid on the road between two destinations, with
 * optional station names at each end. Both destinations and the creating user are required, and
 * the last updater is optional. No relationship cascades on delete.
 */
using CaldeTec.Core.Domain.TransportDestinations;

namespace CaldeTec.Data.Mapping.TransportDestinations
{
    public class TransportDestinationPaidRoad_Map : AppEntityTypeConfiguration<TransportDestinationPaidRoad>
    {
        public TransportDestinationPaidRoad_Map()
        {
            HasKey(x => x.Id);

            Property(x => x.FromPaidRoadStationName)
                .HasMaxLength(200);

            Property(x => x.ToPaidRoadStationName)
                .HasMaxLength(200);


            // IsRequired keeps the column NOT NULL, and precision 18 with scale 2 stores an amount
            // such as 125.50 with two decimals.
            Property(x => x.PaidAmount)
                 .IsRequired()
                 .HasPrecision(18,2);


            // From and To both reference the destination table, each through its own foreign key
            // column, so a row can link two different destinations.
            HasRequired(x => x.FromTransportDestination)
                .WithMany()
                .HasForeignKey(x => x.FromTransportDestinationId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.ToTransportDestination)
                .WithMany()
                .HasForeignKey(x => x.ToTransportDestinationId)
                .WillCascadeOnDelete(false);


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
