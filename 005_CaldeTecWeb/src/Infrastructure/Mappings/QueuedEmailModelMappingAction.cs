using AutoMapper;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Core;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Queued email domain model to presentation model.
    /// </summary>
    public class QueuedEmailModelMappingAction : IMappingAction<QueuedEmail, QueuedEmailModel>
    {
        #region Hizmetler

        public void Process(QueuedEmail source, QueuedEmailModel destination, ResolutionContext context)
        {
            var _localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            var _workContext = EngineContext.Current.Resolve<IWorkContext>();

            // Priority is stored as a number and read as QueuedEmailPriority for the localized
            // name.
            destination.PriorityName = source.Priority.GetLocalizedEnum(_localizationService, _workContext);
            // Blank subjects map to an empty string. Subjects over 30 characters are cut, trimmed
            // and given "...", so 45 characters become 30 plus "...".
            destination.SubjectShort = !string.IsNullOrWhiteSpace(source.Subject) ? source.Subject.Length > 30 ? source.Subject.Substring(0, 30).Trim() + "..." : source.Subject : string.Empty;
        }

        #endregion
    }
}
