/*
 * Maps a bonus tied to a required transport order that does not cascade, so an order with bonuses
 * cannot be deleted. The amount allows 18 digits with 2 after the point, at most
 * 9999999999999999.99.
 */
using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Data.Mapping.Companies
{
    /// <summary>
    /// CompanyBonus entity configuration
    /// </summary>
    public class CompanyBonusMap : AppEntityTypeConfiguration<CompanyBonus>
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public CompanyBonusMap()
        {
            // Table Primary Key
            HasKey(x => x.Id);

            // Properties
            Property(x => x.BonusAmount).HasPrecision(18, 2);
            // Without IsRequired the description may be null.
            Property(x => x.Description).HasMaxLength(500);

            // Relationships
            HasRequired(x => x.TransportOrder)
                .WithMany()
                .HasForeignKey(x => x.TransportOrderId)
                .WillCascadeOnDelete(false);
        }
    }
}
