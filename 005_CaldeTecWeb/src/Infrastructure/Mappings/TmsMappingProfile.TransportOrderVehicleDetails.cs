/*
 * Registers AutoMapper maps that turn transport order vehicle entities (vehicles, routes and
 * loaded materials) into view models and, for routes and materials, back again. Entity-to-model
 * maps flatten navigation chains such as driver, vehicle, destination and material into display
 * strings. The reverse maps ignore keys, navigation properties and bookkeeping fields, so copying
 * a posted model onto an entity changes only the plain editable values. The maps exist once
 * AutoMapper builds this profile, and every navigation they read must be loaded on the source
 * entity when mapping runs.
 */
using AutoMapper;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Services.Users;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Everything is registered inside the constructor, so the maps are part of the
        /// configuration as soon as the profile is added to AutoMapper.
        /// </summary>
        public TmsMappingProfile() : base()
        {

            #region TransportOrders

            // Only the entity-to-model direction is defined, because there is no ReverseMap.
            // Driver, vehicle, towing type and trailer values are read straight through their
            // navigations. The deleting user and the second driver are checked for null first, and
            // an absent one gives an empty string rather than null. For example, with no second
            // driver, SecondDriverUserFullName and SecondDriverUserPhoneNumber are both "".
            CreateMap<TransportOrderVehicle, TransportOrderVehicleModel>()
                .ForMember(dest => dest.DriverUserFullName, mo => mo.MapFrom(x => x.DriverUser.GetFullName()))
                .ForMember(dest => dest.DriverUserPhoneNumber, mo => mo.MapFrom(x => x.DriverUser.MobilePhone))
                .ForMember(dest => dest.TransportVehiclePlateNumber, mo => mo.MapFrom(x => x.TransportVehicle.VehiclePlateNumber))
                .ForMember(dest => dest.TransportVehicleDefaultTowingTypeName, mo => mo.MapFrom(x => x.TransportVehicle.TransportVehicleType.TowingType.TowingTypeName))
                .ForMember(dest => dest.TransportVehicleTrailerPlateNumber, mo => mo.MapFrom(x => x.TransportVehicleTrailer.VehicleTrailerPlateNumber))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser.GetFullName()))
                .ForMember(dest => dest.RecordDeletedByUserFullName, mo => mo.MapFrom(x => x.RecordDeletedByUser != null ? x.RecordDeletedByUser.GetFullName() : string.Empty))
                .ForMember(dest => dest.SecondDriverUserFullName, mo => mo.MapFrom(x => x.SecondDriverUser != null ? x.SecondDriverUser.GetFullName() : string.Empty))
                .ForMember(dest => dest.SecondDriverUserPhoneNumber, mo => mo.MapFrom(x => x.SecondDriverUser != null ? x.SecondDriverUser.MobilePhone : string.Empty));

            // AvailableTransportVehicleRoutes is ignored because it is a selection list, not
            // entity data. Composite labels join parts with " - ". A vehicle with plate "AB-123"
            // going to destination "Depot" of type "Loading" gives TransportOrderVehicleInfo
            // "AB-123 - " followed by the driver's full name, and the other-reference label
            // "AB-123 - Depot - Loading". After ReverseMap, the model-to-entity direction ignores
            // Id, the order and vehicle keys and navigations, the destination navigation, status
            // and the finish flag and date. A bound model therefore cannot reassign the route or
            // mark it finished.
            CreateMap<TransportOrderVehicleRoute, TransportOrderVehicleRouteModel>()
                .ForMember(dest => dest.AvailableTransportVehicleRoutes, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderNumber, mo => mo.MapFrom(x => x.TransportOrder.TransportOrderNumber))
                .ForMember(dest => dest.TransportOrderVehicleInfo, mo => mo.MapFrom(x => string.Format("{0} - {1}", x.TransportOrderVehicle.TransportVehicle.VehiclePlateNumber, x.TransportOrderVehicle.DriverUser.GetFullName())))
                .ForMember(dest => dest.TransportRequestDestinationDestinationName, mo => mo.MapFrom(x => x.TransportRequestDestination.TransportDestination.DestinationName))
                .ForMember(dest => dest.TransportRequestDestinationDestinationType, mo => mo.MapFrom(x => x.TransportRequestDestination.TransportRequestDestinationType.DestinationType))
                .ForMember(dest => dest.TransportRequestDestinationTransportRequestDestinationTypeId, mo => mo.MapFrom(x => x.TransportRequestDestination.TransportRequestDestinationTypeId))
                .ForMember(dest => dest.TransportRequestDestinationIsIloadingDestination, mo => mo.MapFrom(x => x.TransportRequestDestination.TransportRequestDestinationType.IsLoadingDestination))
                .ForMember(dest => dest.TransportRequestDestinationIsUnloadingDestination, mo => mo.MapFrom(x => x.TransportRequestDestination.TransportRequestDestinationType.IsUnloadingDestination))
                .ForMember(dest => dest.TransportRequestDestinationTownName, mo => mo.MapFrom(x => x.TransportRequestDestination.TransportDestination.Town.TownName))
                .ForMember(dest => dest.TransportRequestDestinationCityName, mo => mo.MapFrom(x => x.TransportRequestDestination.TransportDestination.City.CityName))
                .ForMember(dest => dest.TransportRequestDestinationCountryName, mo => mo.MapFrom(x => x.TransportRequestDestination.TransportDestination.Country.CountryName))
                .ForMember(dest => dest.TransportStatusName, mo => mo.MapFrom(x => x.TransportStatus.TransportStatusDescription))
                .ForMember(dest => dest.TansportOrderVehicleTransportRequestDestinationReferenceOther, mo => mo.MapFrom(x => string.Format("{0} - {1} - {2}", x.TransportOrderVehicle.TransportVehicle.VehiclePlateNumber, x.TransportRequestDestination.TransportDestination.DestinationName, x.TransportRequestDestination.TransportRequestDestinationType.DestinationType)))
                .ReverseMap()
                .ForMember(dest => dest.Id, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrder, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicle, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestDestination, mo => mo.Ignore())
                .ForMember(dest => dest.TransportStatus, mo => mo.Ignore())
                .ForMember(dest => dest.IsTransportFinished, mo => mo.Ignore())
                .ForMember(dest => dest.TransportFinishDateUtc, mo => mo.Ignore());

            // The material name is the description, followed by the material number in parentheses
            // only when the number is not blank. For example, "Cement" with number "M-01" gives
            // "Cement (M-01)", and with a whitespace number it gives just "Cement". A missing
            // SubLoadingType maps to "". The two Available lists are ignored as selection data. In
            // the reverse direction, loading-type navigations, SubLoadingTypeId, the order,
            // vehicle and request-material links, the adding user and date,
            // IsExistTransportOrderVehicleMaterial and TransportOrderVehicleMaterialId are all
            // left untouched on the entity.
            CreateMap<TransportOrderVehicleMaterial, TransportOrderVehicleMaterialModel>()
                .ForMember(dest => dest.AvailableTransportVehicleMaterial, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableAvailableTransportRequestDestinationMaterial, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestDestinationMaterialName, mo => mo.MapFrom(x => string.Format("{0}{1}", x.TransportRequestDestinationMaterial.Material.MaterialDescription, !string.IsNullOrWhiteSpace(x.TransportRequestDestinationMaterial.Material.MaterialNumber) ? string.Format(" ({0})", x.TransportRequestDestinationMaterial.Material.MaterialNumber) : "")))
                .ForMember(dest => dest.LoadingTypeDescription, mo => mo.MapFrom(x => x.LoadingType.Description))
                .ForMember(dest => dest.SubLoadingTypeDescription, mo => mo.MapFrom(x => x.SubLoadingType != null ? x.SubLoadingType.Description : ""))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser.GetFullName()))
                .ReverseMap()
                .ForMember(dest => dest.LoadingType, mo => mo.Ignore())
                .ForMember(dest => dest.SubLoadingType, mo => mo.Ignore())
                .ForMember(dest => dest.SubLoadingTypeId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrder, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicle, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestDestinationMaterial, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestDestinationMaterialId, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.AddedDateUtc, mo => mo.Ignore())
                .ForMember(dest => dest.IsExistTransportOrderVehicleMaterial, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleMaterialId, mo => mo.Ignore());


            #endregion

        }
    }
}
