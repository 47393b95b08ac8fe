/*
 * Entity Framework mapping for TransportDestinationCityPrice rows. It sets the key, a two-decimal
 * price, and foreign keys to a destination, a city, the creating and last-updating users and a
 * carrier. Every relationship here has cascade delete off, so the database refuses to delete a
 * referenced row while a price row still points to it.
 */
using CaldeTec.Core.Domain.TransportDestinations;

namespace CaldeTec.Data.Mapping.TransportDestinations
{
    public class TransportDestinationCityPriceMap : AppEntityTypeConfiguration<TransportDestinationCityPrice>
    {
        public TransportDestinationCityPriceMap()
        {
            HasKey(x => x.Id);

            // Stored as decimal(18,2): up to 16 digits before the point and exactly 2 after.
            Property(x => x.Price).HasPrecision(18, 2);

            HasRequired(x => x.TransportDestination)
                .WithMany()
                .HasForeignKey(x => x.TransportDestinationId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.City)
                .WithMany()
                .HasForeignKey(x => x.CityId)
                .WillCascadeOnDelete(false);


            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);

            // HasOptional makes CarrierId a nullable column, so a price can exist with no carrier.
            HasOptional(x => x.CarrierCompany)
                .WithMany()
                .HasForeignKey(x => x.CarrierId)
                .WillCascadeOnDelete(false);

        }
    }
}
