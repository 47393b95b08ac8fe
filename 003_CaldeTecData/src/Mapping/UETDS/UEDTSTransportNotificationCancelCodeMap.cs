/*
 * Maps UETDSTransportNotificationCancelCode with Id as its key and two links to users.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Domain.Users;


namespace CaldeTec.Data.Mapping.UETDS
{
    public class UEDTSTransportNotificationCancelCodeMap : AppEntityTypeConfiguration<UETDSTransportNotificationCancelCode>
    {
        public UEDTSTransportNotificationCancelCodeMap()
        {
            HasKey(x => x.Id);
            // The required link makes CreatedByUserId non-nullable, and with cascade off, deleting
            // a referenced user fails instead of removing these rows.
            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            HasOptional(x => x.UpdatedByUser).WithMany().HasForeignKey(x => x.UpdatedByUserId).WillCascadeOnDelete(false);

        }
    }
}
