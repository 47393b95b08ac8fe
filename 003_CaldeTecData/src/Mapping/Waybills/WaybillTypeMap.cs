/*
 * Maps WaybillType for Entity Framework: a required name of up to 100 characters, a required
 * creator link and an optional last-updater link.
 */
using CaldeTec.Core.Domain.Waybills;

namespace CaldeTec.Data.Mapping.Waybills
{
    public class WaybillTypeMap : AppEntityTypeConfiguration<WaybillType>
    {
        public WaybillTypeMap()
        {
            // No key is set here, so Entity Framework's naming conventions choose it.
            Property(x => x.WaybillTypeName).IsRequired().HasMaxLength(100);

            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }
    }
}
