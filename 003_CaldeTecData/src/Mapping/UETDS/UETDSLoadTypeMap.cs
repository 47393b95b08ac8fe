/*
 * Maps UETDSLoadType with Id as its key, a required creating user and an optional last-updating
 * user.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Domain.Users;


namespace CaldeTec.Data.Mapping.UETDS
{
    public class UETDSLoadTypeMap : AppEntityTypeConfiguration<UETDSLoadType>
    {
        public UETDSLoadTypeMap()
        {
            HasKey(x => x.Id);
            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            // HasOptional makes LastUpdatedByUserId nullable, so a row that was never updated can
            // leave it empty.
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);

        }
    }
}
