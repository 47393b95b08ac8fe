/*
 * Maps the file-type lookup with a required description of at most 250 characters and two audit
 * links: a required creator and an optional last updater. Neither link cascades, so deleting a
 * referenced user doesn't remove any file types.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportRequests;

public class TransportRequestFileTypeMap : AppEntityTypeConfiguration<TransportRequestFileType>
{
    public TransportRequestFileTypeMap()
    {
        HasKey(x => x.Id);

        Property(x => x.FileTypeDescription).IsRequired().HasMaxLength(250);

        HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
        HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId)
            .WillCascadeOnDelete(false);
    }
}
