/*
 * Registers AutoMapper maps in both directions between transport-order vehicle route and vehicle
 * material entities and their web models. Members that are not listed are matched by AutoMapper's
 * name convention. The listed members are ignored. Display-only fields on the models therefore
 * stay empty after mapping from an entity. Keys, navigation properties, deletion flags and audit
 * dates on the entities are never taken from a model. The two methods only register maps, which
 * take effect when they are called while the profile is being configured.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Web.Models;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.Users;
using System.Web.Mvc;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile:Profile
    {
        /// <summary>
        /// Protected virtual, so a derived profile can replace or extend the route maps; each call
        /// adds both the entity-to-model and the model-to-entity map.
        /// </summary>
        protected virtual void CreateTransportOrderVehicleRouteMaps()
        {
            // Entity to model: the ignored members are select-list options, names, destination
            // details (type, loading/unloading flags, town, city, country), the status name and a
            // heading text. The map leaves these at their defaults, so a caller that shows them
            // must set them after mapping.
            this.CreateMap<TransportOrderVehicleRoute, TransportOrderVehicleRouteModel>()
               .ForMember(dest => dest.AvailableTransportStatuses, mo => mo.Ignore())
               .ForMember(dest => dest.TransportOrderNumber, mo => mo.Ignore())
               .ForMember(dest => dest.TransportOrderVehicleInfo, mo => mo.Ignore())
               .ForMember(dest => dest.TransportRequestDestinationName, mo => mo.Ignore())
               
               .ForMember(dest => dest.TransportRequestDestinationTypeName, mo => mo.Ignore())
               .ForMember(dest => dest.TransportRequestDestinationTypeId, mo => mo.Ignore())
               .ForMember(dest => dest.IsLoadingDestination, mo => mo.Ignore())
               .ForMember(dest => dest.IsUnloadingDestination, mo => mo.Ignore())

               .ForMember(dest => dest.TransportRequestDestinationTown, mo => mo.Ignore())
               .ForMember(dest => dest.TransportRequestDestinationCity, mo => mo.Ignore())
               .ForMember(dest => dest.TransportRequestDestinationCountry, mo => mo.Ignore())

               .ForMember(dest => dest.TransportStatusName, mo => mo.Ignore())
               .ForMember(dest => dest.DataTitleH5, mo => mo.Ignore())
               ;



            // Model to entity: the order, vehicle and destination keys, their navigation
            // properties, status, IsDeleted and RecordUpdateDate are ignored. Mapping a posted
            // model onto a loaded entity with Map(model, entity) therefore keeps those values. On
            // a new entity they stay at their defaults and must be set by the caller, while the
            // other same-named members are copied.
            this.CreateMap<TransportOrderVehicleRouteModel, TransportOrderVehicleRoute>()
                .ForMember(dest => dest.TransportOrderId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrder, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicle, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestDestinationId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestDestination, mo => mo.Ignore())
                .ForMember(dest => dest.TransportStatus, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())    
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
                ;
        }


        /// <summary>
        /// Same two-way pattern as the route maps, applied to materials on an order vehicle; also
        /// virtual so a derived profile can change it.
        /// </summary>
        protected virtual void CreateTransportOrderVehicleMaterialMaps()
        {
            // The loading-type option lists and the material, loading type, sub loading type and
            // added-by user names are not filled by this map and start at their defaults in the
            // new model.
            this.CreateMap<TransportOrderVehicleMaterial, TransportOrderVehicleMaterialModel>()
               .ForMember(dest => dest.AvailableLoadingTypes, mo => mo.Ignore())
               .ForMember(dest => dest.AvailableSubLoadingTypes, mo => mo.Ignore())
               .ForMember(dest => dest.MaterialName, mo => mo.Ignore())
               .ForMember(dest => dest.LoadingTypeName, mo => mo.Ignore())
               .ForMember(dest => dest.SubLoadingTypeName, mo => mo.Ignore())
               .ForMember(dest => dest.AddedByUserFullName, mo => mo.Ignore())
               ;



            // Besides keys and navigation properties, the added-by user and RecordAddedDate are
            // ignored. Creator data on an existing entity cannot be overwritten from a form post.
            // On a new entity it must be assigned separately, together with the order, vehicle and
            // destination material links.
            this.CreateMap<TransportOrderVehicleMaterialModel, TransportOrderVehicleMaterial>()
                .ForMember(dest => dest.LoadingType, mo => mo.Ignore())
                .ForMember(dest => dest.SubLoadingType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrder, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicle, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestDestinationMaterialId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestDestinationMaterial, mo => mo.Ignore())

                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.RecordAddedDate, mo => mo.Ignore())    
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())    
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
                ;
        }
        
    }
}
