/*
 * Maps countries to their table, with Id as key, a required name and an optional ISO code.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Directory;

namespace CaldeTec.Data.Mapping.Directory
{
    /// <summary>
    /// Mapping class
    /// </summary>
    public class CountryMap : AppEntityTypeConfiguration<Country>
    {
        #region Constructor

        /// <summary>
        /// Cities are linked to countries from the city mapping, not here.
        /// </summary>
        public CountryMap()
        {
            //Primary Key
            HasKey(c => c.Id);

            //Properties
            Property(c => c.CountryName).IsRequired().HasMaxLength(100);
            // The limit of 2 fits two-letter codes only.
            Property(c => c.TwoLetterIsoCode).HasMaxLength(2);
        }

        #endregion
    }
}
