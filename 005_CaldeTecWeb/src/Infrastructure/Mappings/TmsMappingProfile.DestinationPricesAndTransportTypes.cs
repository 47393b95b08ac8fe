/*
 * Registers AutoMapper maps in both directions for transport destination prices, transport types
 * and transport destination types, with each method adding one pair. Entity-to-model maps copy
 * matching members and turn the creating and last-updating users into display names.
 * Model-to-entity maps ignore audit fields, navigation properties and the deleted flag, so mapping
 * a posted model onto an existing entity leaves those values untouched.
 */
using System.Web.Mvc;
using AutoMapper;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Transport;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportDestinationTypes;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// AutoMapper profile between domain entities and view models
    /// </summary>
    public partial class TmsMappingProfile : Profile
    {
        protected virtual void CreateTransportDestinationPriceMaps()
        {
            // Display-only members are ignored here rather than mapped. The after-map action runs
            // once every other member has been copied, so it sees the fully mapped model.
            CreateMap<TransportDestinationPrice, TransportDestinationPriceModel>()
                .ForMember(dest => dest.AvailableTransportVehicleCategories, mo => mo.Ignore())
                .ForMember(dest => dest.LoadingDestinationInfo, mo => mo.Ignore())
                .ForMember(dest => dest.UnloadingDestinationInfo, mo => mo.Ignore())
                .ForMember(dest => dest.PriceFormatted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUserId != null ? x.LastUpdatedByUser.GetFullName() : ""))
                .ForMember(dest => dest.TransportVehicleCategoryInfo, mo => mo.Ignore())
                .AfterMap<TransportDestinationPriceModelMappingAction>();
            // Ignoring these members keeps the stored creator, timestamps, deleted flag and
            // navigation properties unchanged on an existing entity. Only the plain values and
            // foreign keys from the model are copied.
            CreateMap<TransportDestinationPriceModel, TransportDestinationPrice>()
                .ForMember(dest => dest.LoadingDestination, mo => mo.Ignore())
                .ForMember(dest => dest.UnloadingDestination, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleCategory, mo => mo.Ignore());
        }

        protected virtual void CreateTransportTypeMaps()
        {
            // Members are matched by name, and no member in this direction needs special handling.
            CreateMap<TransportType, TransportTypeModel>();
            // Audit members are skipped so edits keep the stored creation and update records.
            CreateMap<TransportTypeModel, TransportType>()
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        protected virtual void CreateTransportDestinationTypeMaps()
        {
            // User names are built the same way as for prices, giving an empty string when no
            // update was recorded.
            CreateMap<TransportDestinationType, TransportDestinationTypeModel>()
                .ForMember(dest => dest.CreatedByUserInfo, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserInfo, mo => mo.MapFrom(x => x.LastUpdatedByUserId != null ? x.LastUpdatedByUser.GetFullName() : ""));
            // Audit fields and user navigations are ignored for the same reason as in the price
            // map.
            CreateMap<TransportDestinationTypeModel, TransportDestinationType>()
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

    } //TmsMappingProfile
}
