/*
 * Configures how TransportDestination is stored. Name and address are required, and two short
 * codes are optional. Required links go to company, customer, country, city, town, the adding user
 * and the destination type, plus an optional parent destination and a many-to-many set of regions.
 * None of the single-valued links cascades on delete, so a referenced row cannot be deleted while
 * a destination still uses it.
 */
using CaldeTec.Core.Domain.TransportDestinations;
using System.Data.Entity.ModelConfiguration.Configuration;

namespace CaldeTec.Data.Mapping.TransportDestinations
{
    public class TransportDestinationMap : AppEntityTypeConfiguration<TransportDestination>
    {
        public TransportDestinationMap()
        {
            HasKey(x => x.Id);

            Property(x => x.DestinationName)
                .IsRequired()
                .HasMaxLength(250);

            Property(x => x.Address)
                .IsRequired()
                .HasMaxLength(500);

            // CustomerLocationCode and WaybillSeries have no IsRequired, so their columns accept
            // NULL; only their length is capped, 100 and 5 characters.
            Property(x => x.CustomerLocationCode)
                .HasMaxLength(100);


            Property(x => x.WaybillSeries)
                .HasMaxLength(5);

            HasRequired(x => x.Company)
                .WithMany()
                .HasForeignKey(x => x.CompanyId)
                .WillCascadeOnDelete(false);


            HasRequired(x => x.Customer)
                .WithMany()
                .HasForeignKey(x => x.CustomerId)
                .WillCascadeOnDelete(false);


            HasRequired(x => x.Country)
                .WithMany()
                .HasForeignKey(x => x.CountryId)
                .WillCascadeOnDelete(false);


            HasRequired(x => x.City)
                .WithMany()
                .HasForeignKey(x => x.CityId)
                .WillCascadeOnDelete(false);


            HasRequired(x => x.Town)
               .WithMany()
               .HasForeignKey(x => x.TownId)
               .WillCascadeOnDelete(false);

           
            HasRequired(x => x.AddedByUser)
                .WithMany()
                .HasForeignKey(x => x.AddedByUserId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.TransportDestinationType)
                .WithMany()
                .HasForeignKey(x => x.TransportDestinationTypeId)
                .WillCascadeOnDelete(false);

            // Self-reference with a nullable ParentTransportDestinationId, so a top-level
            // destination has no parent; with cascade off, a parent cannot be deleted while
            // children still point to it.
            HasOptional(x => x.ParentTransportDestination)
                .WithMany()
                .HasForeignKey(x => x.ParentTransportDestinationId)
                .WillCascadeOnDelete(false);

            // Many-to-many with no navigation back from the region side; the links live in the
            // TransportDestinationRegionMapping join table, whose key column names are left to
            // Entity Framework's defaults.
            HasMany(x => x.Regions)
                   .WithMany()
                   .Map(m => m.ToTable("TransportDestinationRegionMapping"));

         
        }
    }
}
