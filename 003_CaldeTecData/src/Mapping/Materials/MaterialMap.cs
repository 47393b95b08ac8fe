/*
 * Maps materials through the Entity Framework fluent API, tying each material to a required
 * company, material group and adding user, plus an optional unit of measure.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Materials;
namespace CaldeTec.Data.Mapping.Materials
{
    public class MaterialMap : AppEntityTypeConfiguration<Material>
    {
        public MaterialMap()
        {
            this.HasKey(x => x.Id);
            this.Property(x => x.MaterialDescription).IsRequired().HasMaxLength(250); 
            this.Property(x => x.MaterialNumber).HasMaxLength(20);
            // Weight is stored with 18 digits, two of them after the decimal point, as in 1250.75.
            this.Property(x => x.MaterialWeight).HasPrecision(18, 2);
            this.HasRequired(x => x.Company).WithMany().HasForeignKey(x => x.CompanyId).WillCascadeOnDelete(false);
            // Unlike the other links here, this one does not turn cascade delete off, so its
            // delete behaviour follows the model's conventions.
            this.HasRequired(x => x.MaterialGroup).WithMany().HasForeignKey(x => x.MaterialGroupId);
            this.HasOptional(x => x.UnitOfMeasure).WithMany().HasForeignKey(x => x.UnitOfMeasureId).WillCascadeOnDelete(false);
            this.HasRequired(x => x.AddedByUser).WithMany().HasForeignKey(x => x.AddedByUserId).WillCascadeOnDelete(false);
        }
    }
}
