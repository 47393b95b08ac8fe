/*
 * Tells Entity Framework how formulas are stored: the key, length and null rules for the text
 * columns, and the links to other tables. Transport destination and vehicle type are optional
 * references, the creating user is required and the last updater is optional. Parameter mappings
 * form a many-to-many set kept in a FormulaParameterMapping join table with no navigation back, so
 * adding or removing one changes only rows in that join table.
 */
using CaldeTec.Core.Domain.Formulas;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.Formulas
{
    public class FormulaMap : AppEntityTypeConfiguration<Formula>
    {
        /// <summary>
        /// Cascade delete is off on every link here, so deleting a referenced destination, vehicle
        /// type or user never removes formulas; the database refuses that delete while a formula
        /// still points at it.
        /// </summary>
        public FormulaMap()
        {
            //Primary Key
            this.HasKey(x => x.Id);

            this.Property(x => x.FormulaName)
                .IsRequired()
                .HasMaxLength(200);

            this.Property(x => x.FormulaDescription)
                .HasMaxLength(1000);

            // No length is set for the scheme or the calculation, so their columns keep the
            // provider's default size and only null is rejected.
            this.Property(x => x.FormulaScheme)
              .IsRequired();


            this.Property(x => x.FormulaCalculation)
             .IsRequired();


            // TransportDestination
            this.HasOptional(x => x.TransportDestination)
                .WithMany()
                .HasForeignKey(x => x.TransportDestinationId)
                .WillCascadeOnDelete(false);

            // TransportVehicleType
            this.HasOptional(x => x.TransportVehicleType)
                .WithMany()
                .HasForeignKey(x => x.TransportVehicleTypeId)
                .WillCascadeOnDelete(false);

            // CreatedByUserId
            this.HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            // LastUpdatedByUserId
            this.HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);

         

            // FormulaParameterMapping table
            this.HasMany(x => x.FormulaParameterMappings)
				.WithMany()
                .Map(m => m.ToTable("FormulaParameterMapping"));
        }
    }
}
