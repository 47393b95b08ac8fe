/*
 * Maps the transport request destination entity to and from its web model with AutoMapper. Going
 * to the model, fields from the related request, destination, location, destination type and
 * adding user are flattened into plain values, and the materials collection is mapped element by
 * element. Going back to the entity, only matching scalar members are copied, and the navigation
 * properties and bookkeeping fields are left alone.
 */
#region Usings

using AutoMapper;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Common;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Materials;
using CaldeTec.Web.Models.Regions;
using CaldeTec.Web.Models.Settings;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportRequestDestinations;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.Users;
using CaldeTec.Web.Models.Vehicles;

#endregion

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Registers both directions of the map. It is virtual, so a derived profile can replace or
        /// extend it.
        /// </summary>
        protected virtual void CreateTransportRequestDestinationMaps()
        {
            // The two Available lists are ignored, so they keep the model's defaults and must be
            // filled separately. The other members read through navigation properties: for
            // example, a destination type with IsLoadingDestination true and
            // IsUnloadingDestination false yields a model marked as a loading stop. The materials
            // list maps only if a map exists for its element types.
            CreateMap<TransportRequestDestination, TransportRequestDestinationModel>()
                .ForMember(dest => dest.AvailableTransportDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportRequestDestinationTypes, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestNumber, mo => mo.MapFrom(x => x.TransportRequest.TransportRequestNumber))
                .ForMember(dest => dest.TransportDestinationName, mo => mo.MapFrom(x => x.TransportDestination.DestinationName))
                .ForMember(dest => dest.TransportDestinationWaybillSeries, mo => mo.MapFrom(x => x.TransportDestination.WaybillSeries))
                .ForMember(dest => dest.TransportDestinationAddress, mo => mo.MapFrom(x => x.TransportDestination.Address))
                .ForMember(dest => dest.TransportDestinationCountryName, mo => mo.MapFrom(x => x.TransportDestination.Country.CountryName))
                .ForMember(dest => dest.TransportDestinationCityName, mo => mo.MapFrom(x => x.TransportDestination.City.CityName))
                .ForMember(dest => dest.TransportDestinationTownName, mo => mo.MapFrom(x => x.TransportDestination.Town.TownName))
                .ForMember(dest => dest.TransportRequestDestinationTypeName, mo => mo.MapFrom(x => x.TransportRequestDestinationType.DestinationType))
                .ForMember(dest => dest.IsLoadingDestination, mo => mo.MapFrom(x => x.TransportRequestDestinationType.IsLoadingDestination))
                .ForMember(dest => dest.IsUnloadingDestination, mo => mo.MapFrom(x => x.TransportRequestDestinationType.IsUnloadingDestination))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser.GetFullName()))
                .ForMember(dest => dest.TransportRequestDestinationMaterialsModels, kw =>
                        kw.MapFrom(x => x.TransportRequestDestinationMaterials))
                ;

            // Ignored members are never written, so mapping a posted model onto an existing entity
            // keeps its links, materials, deletion flag, adding user and update date. The foreign
            // key values still copy by name.
            CreateMap<TransportRequestDestinationModel, TransportRequestDestination>()
                .ForMember(dest => dest.TransportRequest, mo => mo.Ignore())
                .ForMember(dest => dest.TransportDestination, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestDestinationType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestDestinationMaterials, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
                ;
        }
    }
}
