/*
 * Maps UserMessageAttachment, tying each attachment to one message and one document.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Users;


namespace CaldeTec.Data.Mapping.Users
{
    public class UserMessageAttachmentMap : AppEntityTypeConfiguration<UserMessageAttachment>
    {
        public UserMessageAttachmentMap()
        {
            HasKey(x => x.Id);
            Property(x => x.Description).HasMaxLength(100).IsRequired();
            // The named collection makes this link two-way, filling
            // UserMessage.UserMessageAttachments. No cascade setting is given, so delete behaviour
            // comes from the model's conventions.
            HasRequired(x => x.UserMessage).WithMany(y => y.UserMessageAttachments).HasForeignKey(x => x.UserMessageId);
            HasRequired(x => x.Document).WithMany().HasForeignKey(x => x.DocumentId).WillCascadeOnDelete(false);
        }
    }
}
