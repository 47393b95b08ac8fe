/*
 * Maps files attached to a transport request. Each file ties the request to a stored document, the
 * user who uploaded it and a file type. The optional DeletedByUser link is a nullable key and
 * stays null when no deleting user is recorded.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportRequests;

public class TransportRequestFileMap : AppEntityTypeConfiguration<TransportRequestFile>
{
    public TransportRequestFileMap()
    {
        HasKey(x => x.Id);

        Property(x => x.Description).HasMaxLength(100).IsRequired();


        // Only this parent link lacks a cascade-off setting; document, user and file type rows
        // can't be deleted while a file references them.
        HasRequired(x => x.TransportRequest).WithMany(y => y.TransportRequestFiles)
            .HasForeignKey(x => x.TransportRequestId);
        HasRequired(x => x.Document).WithMany().HasForeignKey(x => x.DocumentId).WillCascadeOnDelete(false);

        HasRequired(x => x.User).WithMany().HasForeignKey(x => x.UserId).WillCascadeOnDelete(false);

        HasRequired(x => x.TransportRequestFileType).WithMany().HasForeignKey(x => x.TransportRequestFileTypeId)
            .WillCascadeOnDelete(false);

        HasOptional(x => x.DeletedByUser).WithMany().HasForeignKey(x => x.DeletedByUserId).WillCascadeOnDelete(false);
    }
}
