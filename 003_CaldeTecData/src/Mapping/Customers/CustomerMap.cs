/*
 * Maps customers for Entity Framework: length-capped text columns, where name, address and phone
 * are non-null, plus required links to country, city, town and the user who added the customer.
 */
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.Customers
{
    public class CustomerMap : AppEntityTypeConfiguration<Customer>
    {
        public CustomerMap()
        {
            HasKey(x => x.Id);

            Property(x => x.CustomerName).IsRequired().HasMaxLength(200);
            Property(x => x.Address).IsRequired().HasMaxLength(500);
            Property(x => x.Phone).IsRequired().HasMaxLength(50);
            // Fax through TaxNumber carry only a length cap, so they stay nullable columns and may
            // be left empty.
            Property(x => x.Fax).HasMaxLength(50);
            Property(x => x.Email).HasMaxLength(100);
            Property(x => x.CustomerAccountCode).HasMaxLength(100);
            Property(x => x.TaxOffice).HasMaxLength(200);
            Property(x => x.TaxNumber).HasMaxLength(20);

            // Each of the four required links turns off cascade delete, so removing a country,
            // city, town or user does not remove its customers through the database.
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
        }
    }
}
