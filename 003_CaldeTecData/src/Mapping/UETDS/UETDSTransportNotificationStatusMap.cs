/*
 * Maps UETDS transport notification statuses. Each has a required name of up to 50 characters, a
 * required color code of up to 20, a required creator and an optional last-updater user link.
 * Neither user link cascades on delete.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.UETDS;

public class UETDSTransportNotificationStatusMap : AppEntityTypeConfiguration<UETDSTransportNotificationStatus>
{
    public UETDSTransportNotificationStatusMap()
    {
        HasKey(x => x.Id);

        Property(x => x.StatusName).IsRequired().HasMaxLength(50);
        Property(x => x.StatusColorCode).IsRequired().HasMaxLength(20);

        HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
        HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
    }
}
