/*
 * Maps the fuel price a customer supplies: the price per liter with tax as a two-place decimal, a
 * required customer and creating user, and an optional destination, company and last updater.
 * Cascade delete is off on every link, so deleting a customer, company, destination or user is
 * refused while price rows still reference it, rather than removing those rows.
 */
using CaldeTec.Core.Domain.Fuel;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.Fuel
{
    public class FuelPriceFromCustomerMap : AppEntityTypeConfiguration<FuelPriceFromCustomer>
    {
        public FuelPriceFromCustomerMap()
        {
            //Primary Key
            this.HasKey(x => x.Id);

            this.Property(x => x.FuelPricePerLiterWithTax)
                .HasPrecision(18, 2);

            // Customer
            this.HasRequired(x => x.Customer)
                .WithMany()
                .HasForeignKey(x => x.CustomerId)
                .WillCascadeOnDelete(false);

            // TransportDestination
            this.HasOptional(x => x.TransportDestination)
                .WithMany()
                .HasForeignKey(x => x.TransportDestinationId)
                .WillCascadeOnDelete(false);

            // Company
            this.HasOptional(x => x.Company)
                .WithMany()
                .HasForeignKey(x => x.CompanyId)
                .WillCascadeOnDelete(false);

            // LastUpdatedByUserId
            this.HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);

            // CreatedByUserId is a required foreign key, so its column cannot be null and every
            // price row must name an existing user.
            this.HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(reg => reg.CreatedByUserId)
                .WillCascadeOnDelete(false);
            
        }
    }
}
