/*
 * Maps currencies to their table, with required name and code, optional display settings, and a
 * decimal rate.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Directory;

namespace CaldeTec.Data.Mapping.Directory
{
    public class CurrencyMap : AppEntityTypeConfiguration<Currency>
    {
        /// <summary>
        /// Names are limited to 50 characters and codes to 5.
        /// </summary>
        public CurrencyMap()
        {
            //Primary Key
            HasKey(c => c.Id);

            //Properties
            Property(c => c.Name).IsRequired().HasMaxLength(50);
            Property(c => c.CurrencyCode).IsRequired().HasMaxLength(5);
            // Symbol, locale and custom formatting are optional strings.
            Property(c => c.CurrencySymbol).HasMaxLength(10);
            Property(c => c.DisplayLocale).HasMaxLength(50);
            Property(c => c.CustomFormatting).HasMaxLength(50);
            // Precision 18 with scale 4 allows 14 digits before the point and 4 after, for example
            // 1.2345.
            Property(c => c.Rate).HasPrecision(18, 4);
        }
    }
}
