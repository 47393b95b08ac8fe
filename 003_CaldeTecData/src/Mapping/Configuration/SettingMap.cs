using CaldeTec.Core.Domain.Configuration;

namespace CaldeTec.Data.Mapping.Configuration
{
    /// <summary>
    /// Represents a setting EF configuration
    /// </summary>
    public class SettingMap : AppEntityTypeConfiguration<Setting>
    {
        #region Methods

        /// <summary>
        /// Configures the entity
        /// </summary>
        public SettingMap()
        {
            this.HasKey(s => s.Id);

            this.Property(s => s.Name).IsRequired()
                .HasMaxLength(200);

            // Value is required, so an unset setting must still be stored as a non-null string; it
            // holds up to 2000 characters.
            this.Property(s => s.Value).IsRequired()
                .HasMaxLength(2000);
        }

        #endregion
    }
}
