using CaldeTec.Core.Domain.Security;

namespace CaldeTec.Data.Mapping.Security
{
    /// <summary>
    /// Permissions; the roles that hold one are kept in PermissionRecord_Role_Mapping.
    /// </summary>
    public class PermissionRecordMap : AppEntityTypeConfiguration<PermissionRecord>
    {
        /// <summary>
        /// Maps the entity.
        /// </summary>
        public PermissionRecordMap()
        {
            HasKey(x => x.Id);
            HasMany(x => x.UserRoles).WithMany(y => y.PermissionRecords).Map(m => m.ToTable("PermissionRecord_Role_Mapping"));
        }
    }
}
