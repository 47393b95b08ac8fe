/*
 * Registers AutoMapper maps in both directions between administration domain entities (languages,
 * scheduled tasks, message templates, queued emails and logs) and their web models. Each protected
 * virtual method adds one pair of maps to this partial profile. The methods share no state beyond
 * the profile's configuration. Entity-to-model maps skip model-only lists and hints, and turn
 * timestamps into text. Model-to-entity maps skip fields whose stored values must be kept.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Tasks;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Localization;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.Tasks;
using System;
using System.Web;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Create language maps
        /// </summary>
        protected virtual void CreateLanguageMaps()
        {
            // This map does not set AvailableCurrencies or FlagFileNames, since the entity has no
            // source for them.
            CreateMap<Language, LanguageItemModel>()
                .ForMember(dest => dest.AvailableCurrencies, mo => mo.Ignore())
                .ForMember(dest => dest.FlagFileNames, mo => mo.Ignore());

            // LocaleStringResources is ignored, so mapping a submitted model onto a loaded
            // Language leaves its resource collection as it was.
            CreateMap<LanguageItemModel, Language>()
                .ForMember(dest => dest.LocaleStringResources, mo => mo.Ignore());
        }

        /// <summary>
        /// Create scheduleTask maps
        /// </summary>
        protected virtual void CreateScheduleTaskMaps()
        {
            // Every ScheduleTask property is copied to the model by matching name, with no
            // exclusions.
            CreateMap<ScheduleTask, ScheduleTaskModel>();

            // Type and the run times are never overwritten from the model.
            CreateMap<ScheduleTaskModel, ScheduleTask>()
                .ForMember(dest => dest.Type, mo => mo.Ignore())
                .ForMember(dest => dest.LastStart, mo => mo.Ignore())
                .ForMember(dest => dest.LastEnd, mo => mo.Ignore());
        }

        /// <summary>
        /// Create messageTemplate maps
        /// </summary>
        protected virtual void CreateMessageTemplateMaps()
        {
            // AllowedTokens and AvailableEmailAccounts are skipped because the entity has no
            // source for them.
            CreateMap<MessageTemplate, MessageTemplateModel>()
                .ForMember(dest => dest.AllowedTokens, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableEmailAccounts, mo => mo.Ignore());

            // The reverse map copies every member with a matching name and ignores none.
            CreateMap<MessageTemplateModel, MessageTemplate>();
        }


        /// <summary>
        /// Create QueueEmail maps
        /// </summary>
        protected virtual void CreateQueuedEmailMaps()
        {
            // Each date becomes two strings: "G" is the culture's general date with long time for
            // display, and "s" is a sortable ISO 8601-style value. An unsent email, where SentOn
            // is null, gets empty strings for both. QueuedEmailModelMappingAction runs after these
            // member maps.
            CreateMap<QueuedEmail, QueuedEmailModel>()
                .ForMember(dest => dest.PriorityName, mo => mo.Ignore())
                .ForMember(dest => dest.SubjectShort, mo => mo.Ignore())
                .ForMember(dest => dest.EmailAccountName, mo => mo.MapFrom(x => x.EmailAccount.FriendlyName))
                .ForMember(dest => dest.CreatedOnFormatted, mo => mo.MapFrom(x => x.CreatedOn.ToString("G")))
                .ForMember(dest => dest.CreatedOnRelativeFormat, mo => mo.MapFrom(x => x.CreatedOn.ToString("s")))
                .ForMember(dest => dest.SentOnFormatted, mo => mo.MapFrom(x => x.SentOn.HasValue ? x.SentOn.Value.ToString("G") : ""))
                .ForMember(dest => dest.SentOnRelativeFormat, mo => mo.MapFrom(x => x.SentOn.HasValue ? x.SentOn.Value.ToString("s") : ""))
                .AfterMap<QueuedEmailModelMappingAction>();

            // Timestamps, retry count, priority and email account are ignored, so applying an
            // edited model to an existing QueuedEmail keeps their stored values.
            CreateMap<QueuedEmailModel, QueuedEmail>()
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.SentOn, mo => mo.Ignore())
                .ForMember(dest => dest.SentTries, mo => mo.Ignore())
                .ForMember(dest => dest.PriorityId, mo => mo.Ignore())
                .ForMember(dest => dest.Priority, mo => mo.Ignore())
                .ForMember(dest => dest.EmailAccountId, mo => mo.Ignore())
                .ForMember(dest => dest.EmailAccount, mo => mo.Ignore());
        }

        /// <summary>
        /// Create Log maps
        /// </summary>
        protected virtual void CreateLogMaps()
        {
            // UserFullname is empty when UserId is null. Otherwise GetFullName is called on the
            // User navigation, so User must be loaded whenever UserId is set. Dates use the same
            // "G" and "s" pair as queued emails.
            CreateMap<Core.Domain.Logging.Log, Web.Models.Logging.LogModel>()
                .ForMember(dest => dest.LogLevelHint, mo => mo.Ignore())
                .ForMember(dest => dest.ShortMessageForTitle, mo => mo.Ignore())
                .ForMember(dest => dest.UserFullname, mo => mo.MapFrom(x => x.UserId.HasValue ? x.User.GetFullName() : ""))
                .ForMember(dest => dest.CreatedOnFormatted, mo => mo.MapFrom(x => x.CreatedOn.ToString("G")))
                .ForMember(dest => dest.CreatedOnRelativeFormat, mo => mo.MapFrom(x => x.CreatedOn.ToString("s")))
                .AfterMap<LogModelMappingAction>();

            // The level id, linked user and creation time of the destination Log are not
            // overwritten from the model.
            CreateMap<Web.Models.Logging.LogModel, Core.Domain.Logging.Log>()
                .ForMember(dest => dest.LogLevelId, mo => mo.Ignore())
                .ForMember(dest => dest.User, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore());
        }
    }
}
