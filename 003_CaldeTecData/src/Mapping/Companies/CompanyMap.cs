/*
 * Maps the company table: required name and phone, length-limited contact and tax columns, two
 * decimal price columns, a required registering user and optional links to a picture, category,
 * country, city and town. CompanyStatus is ignored, so EF neither saves nor loads it. No link
 * cascades, so deleting a referenced row never removes companies, and the registering user cannot
 * be deleted while a company points at it.
 */
using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Data.Mapping.Companies
{
    /// <summary>
    /// Company entity configuration
    /// </summary>
    public class CompanyMap : AppEntityTypeConfiguration<Company>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public CompanyMap()
        {
            // Table Primary Key
            HasKey(x => x.Id);

            // Properties
            Property(x => x.CompanyName).IsRequired().HasMaxLength(500);
            // Phone is required like the name; Fax and the other text columns below accept null.
            Property(x => x.Phone).IsRequired().HasMaxLength(50);
            Property(x => x.Fax).HasMaxLength(50);
            Property(x => x.Address).HasMaxLength(500);
            Property(x => x.PostalCode).HasMaxLength(50);
            Property(x => x.TaxNumber).HasMaxLength(50);
            Property(x => x.TaxOffice).HasMaxLength(250);
            // Both prices allow 18 digits with 2 after the point, at most 9999999999999999.99.
            Property(x => x.SpecialTransportServiceFee).HasPrecision(18, 2);
            Property(x => x.PaymentPeriod).HasMaxLength(50);
            Property(x => x.KmDifferencePrice).HasPrecision(18, 2);
            Property(x => x.UetdsUsername).HasMaxLength(100);

            // Ignore enum properties
            Ignore(x => x.CompanyStatus);

            // Relationships
            HasOptional(x => x.Picture)
                .WithMany()
                .HasForeignKey(x => x.PictureId)
                .WillCascadeOnDelete(false);

            // Optional links give nullable keys, so a company can be saved without a category,
            // country, city or town.
            HasOptional(x => x.CompanyCategory)
                .WithMany()
                .HasForeignKey(x => x.CompanyCategoryId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.RegisteredByUser)
                .WithMany()
                .HasForeignKey(x => x.RegisteredByUserId)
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
        }
    }
}
