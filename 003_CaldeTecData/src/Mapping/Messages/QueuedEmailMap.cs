using CaldeTec.Core.Domain.Messages;

namespace CaldeTec.Data.Mapping.Messages
{
    /// <summary>
    /// E-mails waiting to be sent.
    /// </summary>
    public class QueuedEmailMap : AppEntityTypeConfiguration<QueuedEmail>
    {
        /// <summary>
        /// Maps the entity.
        /// </summary>
        public QueuedEmailMap()
        {
            HasKey(x => x.Id);
            Ignore(x => x.Priority);
            HasRequired(x => x.EmailAccount).WithMany().HasForeignKey(x => x.EmailAccountId).WillCascadeOnDelete(true);
        }
    }
}
