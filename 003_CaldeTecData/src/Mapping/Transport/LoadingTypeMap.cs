/*
 * Configures how Entity Framework stores LoadingType. It sets Id as the key and limits the text
 * columns. InputControlType is kept out of the table. The optional unit-of-measure link does not
 * cascade on delete.
 */
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Data.Mapping.Transport
{
    public class LoadingTypeMap : AppEntityTypeConfiguration<LoadingType>
    {
        /// <summary>
        /// Varsayılan Yapıcı
        /// </summary>
        public LoadingTypeMap() : base()
        {
            this.HasKey(t => t.Id);

            //properties
            this.Property(t => t.Description).HasMaxLength(50).IsRequired();
            this.Property(t => t.PropertyName).HasMaxLength(50);
            this.Property(t => t.UetdsCode).IsRequired().HasMaxLength(20);
            // InputControlType has no column, so its value is never saved or queried.
            this.Ignore(t => t.InputControlType);
            //relationships
            this.HasOptional(t => t.UnitOfMeasure).WithMany().HasForeignKey(t => t.UnitOfMeasureId).WillCascadeOnDelete(false);
        }
    }
}
