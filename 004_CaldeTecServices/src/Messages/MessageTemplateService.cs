/*
 * Reads message templates from their repository, looking them up either by numeric id or by exact
 * name; it performs no writes.
 */
using System.Linq;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Messages;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// Message template service over the MessageTemplate rows
    /// </summary>
    public partial class MessageTemplateService : IMessageTemplateService
    {
        #region Fields

        private readonly IRepository<MessageTemplate> _messageTemplateRepository;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public MessageTemplateService(IRepository<MessageTemplate> messageTemplateRepository,
            ICacheManager cacheManager)
        {
            this._messageTemplateRepository = messageTemplateRepository;
            this._cacheManager = cacheManager;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a message template
        /// </summary>
        public virtual MessageTemplate GetMessageTemplateById(int messageTemplateId)
        {
            // Id 0 means no template and returns null without a repository call.
            if (messageTemplateId == 0)
                return null;

            return _messageTemplateRepository.GetById(messageTemplateId);
        }

        /// <summary>
        /// Gets a message template by name
        /// </summary>
        public virtual MessageTemplate GetMessageTemplateByName(string messageTemplateName)
        {
            // Null, empty or whitespace-only names return null rather than matching any template.
            if (string.IsNullOrWhiteSpace(messageTemplateName))
                return null;

            // The name is compared exactly as given, with no trimming. If several rows share the
            // name, ordering by Id returns the one with the lowest Id; no match returns null.
            return _messageTemplateRepository.Table
                .Where(t => t.Name == messageTemplateName)
                .OrderBy(t => t.Id)
                .FirstOrDefault();
        }

        #endregion
    }
}
