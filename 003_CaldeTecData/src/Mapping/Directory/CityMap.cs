/*
 * Maps cities to their table, with a required name, an optional code, and a required parent
 * country that lists its cities.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Directory;

namespace CaldeTec.Data.Mapping.Directory
{
    /// <summary>
    /// Mapping class
    /// </summary>
    public class CityMap : AppEntityTypeConfiguration<City>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CityMap()
        {
            //Primary Key
            HasKey(sp => sp.Id);

            //Properties
            Property(sp => sp.CityName).IsRequired().HasMaxLength(100);
            // The code is optional and capped at 20 characters.
            Property(sp => sp.CityCode).HasMaxLength(20);

            // Each city must have a country, and the inverse side fills Country.Cities, so loading
            // a country can reach its cities through that collection.
            HasRequired(sp => sp.Country)
                .WithMany(c => c.Cities)
                .HasForeignKey(sp => sp.CountryId);
        }

        #endregion
    }
}
