/*
 * Maps units of measure to their table, with Id as key, a required name of up to 50 characters and
 * an optional code.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Directory;

namespace CaldeTec.Data.Mapping.Directory
{
    /// <summary>
    /// Mapping class
    /// </summary>
    public class UnitOfMeasureMap : AppEntityTypeConfiguration<UnitOfMeasure>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public UnitOfMeasureMap()
        {
            //Primary Key
            HasKey(x => x.Id);

            //Properties
            Property(x => x.MeasureName).IsRequired().HasMaxLength(50);
            // The code is optional and capped at 20 characters, for example a short label beside
            // quantities.
            Property(x => x.MeasureCode).HasMaxLength(20);
        }

        #endregion
    }
}
