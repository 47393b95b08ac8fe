/*
 * Maps UserMessageRecipient, linking a message to a receiving user.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Users;


namespace CaldeTec.Data.Mapping.Users
{
    public class UserMessageRecipientMap : AppEntityTypeConfiguration<UserMessageRecipient>
    {
        public UserMessageRecipientMap()
        {
            HasKey(x => x.Id);
            // This two-way link fills UserMessage.UserMessageRecipients. Unlike the receiver link,
            // it gives no cascade setting.
            HasRequired(x => x.UserMessage).WithMany(y => y.UserMessageRecipients).HasForeignKey(x => x.UserMessageId);
            HasRequired(x => x.ReceiverUser).WithMany().HasForeignKey(x => x.ReceiverUserId).WillCascadeOnDelete(false);
        }
    }
}
