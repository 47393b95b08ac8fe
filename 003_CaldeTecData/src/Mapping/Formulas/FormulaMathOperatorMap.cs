/*
 * Sets the storage rules for formula math operators: required short text for the name and the
 * code, an optional icon class, and links to the user who created the row and, optionally, the one
 * who last changed it. Cascade delete is off, so removing a user never removes operators.
 */
using CaldeTec.Core.Domain.Formulas;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.Formulas
{
    public class FormulaMathOperatorMap : AppEntityTypeConfiguration<FormulaMathOperator>
    {
        public FormulaMathOperatorMap()
        {
            //Primary Key
            this.HasKey(x => x.Id);

            this.Property(x => x.MathOperatorName)
                .IsRequired()
                .HasMaxLength(50);

            // The code column holds at most 10 characters, so longer operator codes cannot be
            // stored.
            this.Property(x => x.MathOperatorCode)
                .IsRequired()
                .HasMaxLength(10);


            this.Property(x => x.MathOperatorIconClass)
                .HasMaxLength(50);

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
        }
    }
}
