using AutoMapper;
using CaldeTec.Core.Domain;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services;
using CaldeTec.Services.Users;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Payments;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.Users;

// ReSharper disable PossibleMultipleEnumeration

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Represents MapperConfiguration
    /// </summary>
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Entity to model for display. Names come from the uploader, the file type and the
        /// deleting user, so those navigation properties need to be loaded before mapping.
        /// DocumentUrl, iconPath and the file type list stay empty here and are filled in by the
        /// view, the controller or TransportRequestFileModelMappingAction, which runs after every
        /// member is mapped.
        /// </summary>
        protected virtual void CreateTransportRequestFileMaps()
        {
            //Transport Request File
            CreateMap<TransportRequestFile, TransportRequestFileModel>()
                //Url Is Generated Within View => No Need To Map At The Time Of Entity => Model Mapping
                .ForMember(dest => dest.DocumentUrl, mo => { mo.Ignore(); })
                .ForMember(dest => dest.iconPath, mo => { mo.Ignore(); })
                //Dropdown Collections Are Hydrated At Controller => No Need To Map At The Time Of Entity => Model Mapping
                .ForMember(dest => dest.AvailableTransportRequestFileTypes, mo => { mo.Ignore(); })
                //Many To One (Below)
                .ForMember(dest => dest.UserFullName,
                    mo => { mo.MapFrom(x => x.User.GetFullName()); })
                .ForMember(dest => dest.TransportRequestFileTypeName,
                    mo => { mo.MapFrom(x => x.TransportRequestFileType.FileTypeDescription); })
                .ForMember(dest => dest.IsOfferTemplate,
                    mo => { mo.MapFrom(x => x.TransportRequestFileType.IsOfferTemplate); })
                //No Auto Mapper Performance Issue => Since UserFullName Also Uses User Object => Navigation Property => Will Be Loaded Into Memory At That Time
                .ForMember(dest => dest.DeletedByUserFullName,
                    mo => { mo.MapFrom(x => x.DeletedByUser.GetFullName()); })
                .AfterMap<TransportRequestFileModelMappingAction>();

            // Reverse map for form posts onto an existing entity. Uploader, upload time and
            // deletion state are set only on the server, so they are ignored here; a posted form
            // cannot overwrite them. Navigation properties are ignored too, so the mapping leaves
            // the loaded related objects untouched.
            CreateMap<TransportRequestFileModel, TransportRequestFile>()
                //Many To One (Below)
                .ForMember(dest => dest.TransportRequest, mo => { mo.Ignore(); })
                .ForMember(dest => dest.Document, mo => { mo.Ignore(); })
                .ForMember(dest => dest.TransportRequestFileType, mo => { mo.Ignore(); })
                .ForMember(dest => dest.UserId, mo => { mo.Ignore(); })
                .ForMember(dest => dest.User, mo => { mo.Ignore(); })
                .ForMember(dest => dest.UploadedOn, mo => { mo.Ignore(); })
                .ForMember(dest => dest.IsDeleted, mo => { mo.Ignore(); })
                .ForMember(dest => dest.DeletedDate, mo => { mo.Ignore(); })
                .ForMember(dest => dest.DeletedByUserId, mo => { mo.Ignore(); })
                .ForMember(dest => dest.DeletedByUser, mo => { mo.Ignore(); });
        }
    }
}
