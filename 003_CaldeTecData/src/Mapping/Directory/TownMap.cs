/*
 * Maps towns to their table, with a required name, an optional code, and a required parent city.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Directory;

namespace CaldeTec.Data.Mapping.Directory
{
    /// <summary>
    /// Mapping class
    /// </summary>
    public class TownMap : AppEntityTypeConfiguration<Town>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TownMap()
        {
            //Primary Key
            HasKey(x => x.Id);

            //Properties
            Property(sp => sp.TownName).IsRequired().HasMaxLength(100);
            // The code is optional and capped at 20 characters.
            Property(sp => sp.TownCode).HasMaxLength(20);

            // Every town must belong to a city, and the city's Towns collection is the inverse
            // side, giving a country, city and town chain.
            HasRequired(x => x.City)
                .WithMany(y => y.Towns)
                .HasForeignKey(x => x.CityId);
        }

        #endregion
    }
}
