using CaldeTec.Core.Domain.Messages;

namespace CaldeTec.Data.Mapping.Messages
{
    /// <summary>
    /// Templates of the e-mails the system sends.
    /// </summary>
    public class MessageTemplateMap : AppEntityTypeConfiguration<MessageTemplate>
    {
        /// <summary>
        /// Maps the entity.
        /// </summary>
        public MessageTemplateMap()
        {
            HasKey(x => x.Id);
        }
    }
}
