/*
 * Maps fuel unit prices, each tied to a required transport destination, a required fuel provider
 * and a required creating user, with an optional last updater. Cascade delete is off on all four
 * links, so a destination, provider or user cannot be removed while a unit price still refers to
 * it.
 */
using CaldeTec.Core.Domain.Fuel;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.Fuel
{
    public class FuelUnitPriceMap : AppEntityTypeConfiguration<FuelUnitPrice>
    {
        /// <summary>
        /// Only the key and the relationships are configured; other properties keep Entity
        /// Framework's default column conventions.
        /// </summary>
        public FuelUnitPriceMap()
        {
            //Primary Key
            this.HasKey(x => x.Id);

            // TransportDestination
            this.HasRequired(x => x.TransportDestination)
                .WithMany()
                .HasForeignKey(x => x.TransportDestinationId)
                .WillCascadeOnDelete(false);


            // FuelProviderId
            this.HasRequired(x => x.FuelProvider)
                .WithMany()
                .HasForeignKey(x => x.FuelProviderId)
                .WillCascadeOnDelete(false);


            this.HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            // LastUpdatedByUserId
            this.HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
