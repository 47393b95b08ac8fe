/*
 * Maps material product groups, each bound to a material group, a UETDS load type, a unit of
 * measure and a creating user, with an optional last updater.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Materials;

namespace CaldeTec.Data.Mapping.Materials
{
    public class MaterialProductGroupMap : AppEntityTypeConfiguration<MaterialProductGroup>
    {
        public MaterialProductGroupMap()
        {
            this.HasKey(x => x.Id);
            this.Property(x => x.ProductGroupName).IsRequired().HasMaxLength(100);
            this.Property(x => x.UETDSUNNumber).IsOptional().HasMaxLength(200);
            this.HasRequired(x => x.MaterialGroup).WithMany().HasForeignKey(x => x.MaterialGroupId).WillCascadeOnDelete(false);
            this.HasRequired(x => x.UETDSLoadType).WithMany().HasForeignKey(x => x.UETDSLoadTypeId).WillCascadeOnDelete(false);
            this.HasRequired(x => x.UnitOfMeasure).WithMany().HasForeignKey(x => x.UnitOfMeasureId).WillCascadeOnDelete(false);
            // The creator and the last updater are two separate foreign keys into the user table.
            // Cascade is off on both, so deleting a referenced user fails rather than removing
            // product groups.
            this.HasRequired(x => x.CreadtedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            this.HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }
    }
}
