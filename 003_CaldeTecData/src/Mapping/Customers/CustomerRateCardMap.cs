/*
 * Maps customer rate cards for Entity Framework: a transfer price and a kilometre range held as
 * decimals, plus references to customer, location, material, vehicle, company, currency and user
 * tables. Transfer type, customer, price type, currency and creating user are required; every
 * other reference is optional and maps to a nullable foreign key column. Every relationship turns
 * off cascade delete, so deleting any referenced row is not carried through to rate cards by the
 * database.
 */
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.Customers
{
    public class CustomerRateCardMap : AppEntityTypeConfiguration<CustomerRateCard>
    {
        public CustomerRateCardMap()
        {
            HasKey(x => x.Id);

            // Each of the three is stored as decimal(18,2), so a range such as 0.00 to 150.50
            // keeps two decimal places; the mapping does not check that KmRangeFrom is below
            // KmRangeTo.
            Property(x => x.TransferPrice).HasPrecision(18, 2);
            Property(x => x.KmRangeFrom).HasPrecision(18, 2);
            Property(x => x.KmRangeTo).HasPrecision(18, 2);

            HasRequired(x => x.TransferType)
                .WithMany()
                .HasForeignKey(x => x.TransferTypeId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.Customer)
                .WithMany()
                .HasForeignKey(x => x.CustomerId)
                .WillCascadeOnDelete(false);

            // An optional link: TransportDestinationId becomes a nullable column, so a rate card
            // can be saved with no destination; the same holds for every HasOptional below.
            HasOptional(x => x.TransportDestination)
                .WithMany()
                .HasForeignKey(x => x.TransportDestinationId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.Material)
                .WithMany()
                .HasForeignKey(x => x.MaterialId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.MaterialGroup)
                .WithMany()
                .HasForeignKey(x => x.MaterialGroupId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.MaterialProductGroup)
                .WithMany()
                .HasForeignKey(x => x.MaterialProductGroupId)
                .WillCascadeOnDelete(false);

            // ParentTransportDestination has its own foreign key column, separate from
            // TransportDestinationId, so a card can set either, both or neither.
            HasOptional(x => x.ParentTransportDestination)
                .WithMany()
                .HasForeignKey(x => x.ParentTransportDestinationId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.TransportVehicleCategory)
                .WithMany()
                .HasForeignKey(x => x.TransportVehicleCategoryId)
                .WillCascadeOnDelete(false);

            // PriceType is required: a rate card cannot be saved without a PriceTypeId pointing at
            // an existing price type row.
            HasRequired(x => x.PriceType)
                .WithMany()
                .HasForeignKey(x => x.PriceTypeId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.TransportVehicleType)
                .WithMany()
                .HasForeignKey(x => x.TransportVehicleTypeId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.Company)
                .WithMany()
                .HasForeignKey(x => x.CompanyId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.Country)
                .WithMany()
                .HasForeignKey(x => x.CountryId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.City)
                .WithMany()
                .HasForeignKey(x => x.CityId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.Town)
                .WithMany()
                .HasForeignKey(x => x.TownId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.Currency)
                .WithMany()
                .HasForeignKey(x => x.CurrencyId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(reg => reg.CreatedByUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
