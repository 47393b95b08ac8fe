using CaldeTec.Core.Domain.Messages;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// Message template service
    /// </summary>
    public partial interface IMessageTemplateService
    {
        /// <summary>
        /// Gets a message template
        /// </summary>
        MessageTemplate GetMessageTemplateById(int messageTemplateId);

        /// <summary>
        /// Gets a message template by name
        /// </summary>
        MessageTemplate GetMessageTemplateByName(string messageTemplateName);
    }
}
