/*
 * Configures AutoMapper maps in both directions between three transport entities (request FAQs,
 * order attachment statuses and request file types) and their web models. The entity-to-model maps
 * flatten user references into display names and turn dates into text. The model-to-entity maps
 * leave audit fields and navigation properties untouched, so that only the editable, same-named
 * members come from the model. Each method is protected virtual, so a subclass can replace one
 * group of maps.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Web.Models.Settings;
using CaldeTec.Web.Models.Users;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Services.Security;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Companies;
using CaldeTec.Core;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Web.Models.Common;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Registers the two maps used to show an FAQ entry and to copy edits back onto it.
        /// </summary>
        protected virtual void CreateTransportRequestFaqMaps()
        {
            // Asked, answered and updated dates each get two strings: "G" is the culture's general
            // date and long time, and "s" is the sortable yyyy-MM-ddTHH:mm:ss form. Unlike the
            // answer and update fields, AskedByUser and its Company have no null check, so they
            // are expected to be loaded. The optional users and dates fall back to "" when absent.
            CreateMap<TransportRequestFaq, TransportRequestFaqModel>()
                .ForMember(dest => dest.AskedByUserFullName, mo => mo.MapFrom(x => x.AskedByUser.GetFullName()))
                .ForMember(dest => dest.AskedByCompanyName, mo => mo.MapFrom(x => x.AskedByUser.Company.CompanyName))
                .ForMember(dest => dest.AskedDateFormatted, mo => mo.MapFrom(x => x.AskedDate.ToString("G")))
                .ForMember(dest => dest.AskedDateRelativeFormat, mo => mo.MapFrom(x => x.AskedDate.ToString("s")))
                .ForMember(dest => dest.AnsweredByUserFullName, mo => mo.MapFrom(x => x.AnsweredByUser != null ? x.AnsweredByUser.GetFullName() : ""))
                .ForMember(dest => dest.AnsweredDateFormatted, mo => mo.MapFrom(x => x.AnsweredDate.HasValue ? x.AnsweredDate.Value.ToString("G") : ""))
                .ForMember(dest => dest.AnsweredDateRelativeFormat, mo => mo.MapFrom(x => x.AnsweredDate.HasValue ? x.AnsweredDate.Value.ToString("s") : ""))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : ""))
                .ForMember(dest => dest.UpdatedOnFormatted, mo => mo.MapFrom(x => x.UpdatedOn.HasValue ? x.UpdatedOn.Value.ToString("G") : ""))
                .ForMember(dest => dest.UpdatedOnRelativeFormat, mo => mo.MapFrom(x => x.UpdatedOn.HasValue ? x.UpdatedOn.Value.ToString("s") : ""));


            // Ignores the owning request, every asker, answerer and updater field, all three dates
            // and IsDeleted. A mapped model therefore cannot change who did what or when, nor the
            // deleted flag. Any other members with matching names are copied.
            CreateMap<TransportRequestFaqModel, TransportRequestFaq>()
                .ForMember(dest => dest.TransportRequest, mo => mo.Ignore())
                .ForMember(dest => dest.AskedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.AskedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.AskedDate, mo => mo.Ignore())
                .ForMember(dest => dest.AnsweredByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.AnsweredByUser, mo => mo.Ignore())
                .ForMember(dest => dest.AnsweredDate, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore());
        }

        /// <summary>
        /// Same pattern as the FAQ maps, with fewer fields to flatten.
        /// </summary>
        protected virtual void CreateTransportOrderAttachmentStatusMaps()
        {
            // CreatedByUser is read without a null check, while LastUpdatedByUser yields "" when
            // it is null.
            CreateMap<TransportOrderAttachmentStatus, TransportOrderAttachmentStatusModel>()
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : ""));

            // Creation and update timestamps and users are ignored, so they keep whatever values
            // the target entity already holds.
            CreateMap<TransportOrderAttachmentStatusModel, TransportOrderAttachmentStatus>()
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        /// <summary>
        /// Same pair of maps as for attachment statuses, applied to request file types.
        /// </summary>
        protected virtual void CreateTransportRequestFileTypeMaps()
        {
            // As with attachment statuses, only the last updater is guarded against null.
            CreateMap<TransportRequestFileType, TransportRequestFileTypeModel>()
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : ""));

            // The audit fields are ignored, so the model supplies only the remaining same-named
            // members.
            CreateMap<TransportRequestFileTypeModel, TransportRequestFileType>()
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
    }
}
