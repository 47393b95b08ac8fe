/*
 * Adds a localized log level name and a shortened title message when a Log is mapped to a
 * LogModel.
 */
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Models.Logging;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Log domain model to presentation model.
    /// </summary>
    public class LogModelMappingAction : IMappingAction<Log, LogModel>
    {
        #region Hizmetler

        public void Process(Log source, LogModel destination, ResolutionContext context)
        {
            var _localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            var _workContext = EngineContext.Current.Resolve<IWorkContext>();

            destination.LogLevel = source.LogLevel.GetLocalizedEnum(_localizationService, _workContext);
            // A message longer than 50 characters is cut to its first 50, trimmed, and followed by
            // "...". An 80-character message becomes at most 53 characters. ShortMessage must not
            // be null, because Length is read first.
            destination.ShortMessageForTitle = source.ShortMessage.Length > 50 ? source.ShortMessage.Substring(0, 50).Trim() + "..." : source.ShortMessage;
        }

        #endregion
    }
}
