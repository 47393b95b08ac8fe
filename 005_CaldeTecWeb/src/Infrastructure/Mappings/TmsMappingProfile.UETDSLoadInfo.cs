/*
 * Defines AutoMapper maps in both directions between the UETDS transport notification load info
 * entity and its web model. From entity to model, each navigation is converted with its own
 * ToModel call, and the six loading and unloading place names are left unset. From model to
 * entity, the audit fields, the deletion flag and all navigations are skipped, so mapping never
 * overwrites them.
 */
using AutoMapper;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Being virtual, a derived profile can override this to replace or extend both maps.
        /// </summary>
        protected virtual void CreateUETDSTransportNotificationLoadInfoMaps()
        {
            // Ignore marks the six place-name fields as deliberately unmapped, so AutoMapper's
            // configuration validation does not report them; they keep their defaults unless other
            // code fills them.
            CreateMap<Core.Domain.UETDS.UETDSTransportNotificationLoadInfo, Web.Models.UETDS.UETDSTransportNotificationLoadInfoModel>()
                .ForMember(dest => dest.UETDSTransportNotification, mo => mo.MapFrom(x => x.UETDSTransportNotification.ToModel()))
                .ForMember(dest => dest.LoadingCountryName, mo => mo.Ignore())
                .ForMember(dest => dest.LoadingProvinceName, mo => mo.Ignore())
                .ForMember(dest => dest.LoadingTownName, mo => mo.Ignore())
                .ForMember(dest => dest.UnloadingCountryName, mo => mo.Ignore())
                .ForMember(dest => dest.UnloadingProvinceName, mo => mo.Ignore())
                .ForMember(dest => dest.UnloadingTownName, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleMaterial, mo => mo.MapFrom(x => x.TransportOrderVehicleMaterial.ToModel()))
                .ForMember(dest => dest.UETDSTransportNotificationStatus, mo => mo.MapFrom(x => x.UETDSTransportNotificationStatus.ToModel()))
                .ForMember(dest => dest.CreatedByUser, mo => mo.MapFrom(x => x.CreatedByUser.ToModel()))
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.MapFrom(x => x.LastUpdatedByUser.ToModel()))
                ;
            // Members not listed here map by matching name, so ordinary model values still flow
            // onto the entity.
            CreateMap<Web.Models.UETDS.UETDSTransportNotificationLoadInfoModel, Core.Domain.UETDS.UETDSTransportNotificationLoadInfo>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.UETDSTransportNotification, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleMaterial, mo => mo.Ignore())
                .ForMember(dest => dest.UETDSTransportNotificationStatus, mo => mo.Ignore());
        }
    }
}
