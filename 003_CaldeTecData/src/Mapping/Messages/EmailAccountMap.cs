using CaldeTec.Core.Domain.Messages;

namespace CaldeTec.Data.Mapping.Messages
{
    /// <summary>
    /// Accounts e-mail is sent from.
    /// </summary>
    public class EmailAccountMap : AppEntityTypeConfiguration<EmailAccount>
    {
        /// <summary>
        /// Maps the entity.
        /// </summary>
        public EmailAccountMap()
        {
            HasKey(x => x.Id);
        }
    }
}
