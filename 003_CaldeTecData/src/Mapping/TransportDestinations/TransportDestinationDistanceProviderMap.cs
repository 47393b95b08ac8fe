/*
 * Maps TransportDestinationDistanceProvider, with a required name, an optional URL and creator and
 * updater user links that do not cascade on delete.
 */
using CaldeTec.Core.Domain.TransportDestinations;

namespace CaldeTec.Data.Mapping.TransportDestinations
{
    public class TransportDestinationDistanceProviderMap : AppEntityTypeConfiguration<TransportDestinationDistanceProvider>
    {
        public TransportDestinationDistanceProviderMap()
        {
            HasKey(x => x.Id);

            // IsRequired makes the column NOT NULL; a name longer than 100 characters does not fit
            // the column.
            Property(x => x.ProviderName).IsRequired().HasMaxLength(100);
             

            Property(x => x.ProviderUrl).HasMaxLength(500);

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
