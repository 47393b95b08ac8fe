/*
 * Maps TransportDestinationPrice, a two-decimal price keyed by a loading destination, an unloading
 * destination and a transport vehicle category, with creator and last-updater users. Every link
 * has cascade delete off, so none of those referenced rows can be deleted while a price uses it.
 */
using CaldeTec.Core.Domain.TransportDestinations;

namespace CaldeTec.Data.Mapping.TransportDestinations
{
    public class TransportDestinationPriceMap : AppEntityTypeConfiguration<TransportDestinationPrice>
    {
        public TransportDestinationPriceMap()
        {
            HasKey(x => x.Id);

            // decimal(18,2): a value keeps at most two digits after the point.
            Property(x => x.Price).HasPrecision(18, 2);

            // Loading and unloading are two separate required foreign keys into the same
            // destination table.
            HasRequired(x => x.LoadingDestination)
                .WithMany()
                .HasForeignKey(x => x.LoadingDestinationId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.UnloadingDestination)
                .WithMany()
                .HasForeignKey(x => x.UnloadingDestinationId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.TransportVehicleCategory)
                .WithMany()
                .HasForeignKey(x => x.TransportVehicleCategoryId)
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
