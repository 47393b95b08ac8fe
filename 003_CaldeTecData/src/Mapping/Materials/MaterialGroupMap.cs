/*
 * Maps material groups to the database through the Entity Framework fluent API, setting the key,
 * length limits and links to a company and to the user who added the group.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Materials;
namespace CaldeTec.Data.Mapping.Materials
{
    public class MaterialGroupMap : AppEntityTypeConfiguration<MaterialGroup>
    {
        public MaterialGroupMap()
        {
            this.HasKey(x => x.Id);
            this.Property(x => x.MaterialGroupDescription).IsRequired().HasMaxLength(250);
            this.Property(x => x.MaterialGroupCode).HasMaxLength(20);
            // The company link is optional, so CompanyId stays nullable; with cascade off,
            // deleting a company that groups still reference fails instead of removing those
            // groups.
            this.HasOptional(x => x.Company).WithMany().HasForeignKey(x => x.CompanyId).WillCascadeOnDelete(false);
            this.HasRequired(x => x.AddedByUser).WithMany().HasForeignKey(x => x.AddedByUserId).WillCascadeOnDelete(false);
        }
    }
}
