/*
 * Configures how a region is stored: a required name, coordinates kept as text, and required links
 * to its country, city, town and the user who added it, none of which cascade on delete.
 */
using CaldeTec.Core.Domain.Regions;

namespace CaldeTec.Data.Mapping.Regions
{
    public partial class RegionMap : AppEntityTypeConfiguration<Region>
    {
        #region Ctor

        public RegionMap()
        {
            //Primary key
            HasKey(reg => reg.Id);

            //Properties 
            Property(reg => reg.Name).IsRequired().HasMaxLength(100);

            // There is no IsRequired here, so nullability follows the property type; the limit is
            // 500 characters.
            Property(reg => reg.Address).HasMaxLength(500);

            Property(reg => reg.Latitude).IsRequired().HasMaxLength(50);

            Property(reg => reg.Longitude).IsRequired().HasMaxLength(50);

            HasRequired(reg => reg.Country)
                .WithMany()
                .HasForeignKey(reg => reg.CountryId)
                .WillCascadeOnDelete(false);

            HasRequired(reg => reg.City)
                .WithMany()
                .HasForeignKey(reg => reg.CityId)
                .WillCascadeOnDelete(false);

            HasRequired(reg => reg.Town)
                .WithMany()
                .HasForeignKey(reg => reg.TownId)
                .WillCascadeOnDelete(false);

            // The User navigation uses AddedByUserId as its foreign key, not a column named after
            // the navigation.
            HasRequired(reg => reg.User)
                .WithMany()
                .HasForeignKey(reg => reg.AddedByUserId)
                .WillCascadeOnDelete(false);
        }

        #endregion
    }
}
