/*
 * Registers AutoMapper maps between domain entities and their web models for promotion types, paid
 * roads between transport destinations, waybill types, transport order waybills and fuel unit
 * prices. Entity-to-model maps flatten navigation properties into display strings: audit users
 * become full names through GetFullName, and linked destinations become their DestinationName.
 * Model-to-entity maps, defined for three of the five entities, ignore the soft-delete flag, the
 * timestamps and the creator and updater fields. Each method only adds maps to this profile when
 * it is called.
 */
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Users;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders;
using CaldeTec.Web.Models;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.Promotions;
using CaldeTec.Core.Domain.Waybills;
using CaldeTec.Web.Models.Fuel;
using CaldeTec.Web.Models.Promotions;
using CaldeTec.Web.Models.TransportDestinationPaidRoads;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportOrderWaybills;
using CaldeTec.Web.Models.Waybills;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Mapping profile
    /// </summary>
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Builds the map in both directions. The audit-user navigation here is named
        /// CreadtedByUser, so the model's CreatedByUserFullName has to be mapped explicitly rather
        /// than matched by name.
        /// </summary>
        protected virtual void  CreatePromotionTypeMaps()
        {
            // Full names are computed from the related user entities. Those users must therefore
            // be loaded on the source entity when it is mapped.
            this.CreateMap<PromotionType, PromotionTypeModel>()
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreadtedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()));

            //From model to entity:
            this.CreateMap<PromotionTypeModel, PromotionType>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreadtedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreadtedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
        /// <summary>
        /// Both directions are mapped. Only the entity-to-model direction turns the linked
        /// destinations and users into strings.
        /// </summary>
        protected virtual void  CreateTransportDestinationPaidRoadMaps()
        {
            // Null station names become empty strings, so the model never carries null for them.
            // For example, a paid road with no FromPaidRoadStationName yields
            // FromPaidRoadStationName = "" in the model. The destination names come from the From
            // and To TransportDestination navigations.
            this.CreateMap<TransportDestinationPaidRoad, TransportDestinationPaidRoadModel>()
                .ForMember(dest => dest.FromTransportDestinationName, mo => mo.MapFrom(x => x.FromTransportDestination.DestinationName))
                .ForMember(dest => dest.ToTransportDestinationName, mo => mo.MapFrom(x => x.ToTransportDestination.DestinationName))
                .ForMember(dest => dest.FromPaidRoadStationName, mo => mo.MapFrom(x => x.FromPaidRoadStationName != null ? x.FromPaidRoadStationName : ""))
                .ForMember(dest => dest.ToPaidRoadStationName, mo => mo.MapFrom(x => x.ToPaidRoadStationName != null ? x.ToPaidRoadStationName : ""))
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()));

            //From model to entity:
            this.CreateMap<TransportDestinationPaidRoadModel, TransportDestinationPaidRoad>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
        /// <summary>
        /// Has the same shape as the paid-road maps but without any destination fields. In the
        /// reverse direction, audit and soft-delete members are skipped.
        /// </summary>
        protected virtual void CreateWaybillTypeMaps()
        {
            // The model's two audit full-name fields are filled from the related creator and
            // last-updater users.
            this.CreateMap<WaybillType, WaybillTypeModel>()
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()));

            //From model to entity:
            this.CreateMap<WaybillTypeModel, WaybillType>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
        /// <summary>
        /// Only the entity-to-model direction is registered. Mapping a TransportOrderWaybillModel
        /// back to an entity would need a map that this profile does not define.
        /// </summary>
        protected virtual void CreateTransportOrderWaybillMaps()
        {
            // Apart from the two audit names, members are matched by AutoMapper's default
            // same-name convention.
            this.CreateMap<TransportOrderWaybill, TransportOrderWaybillModel>()
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()));
        }
        /// <summary>
        /// Like the waybill map, this is one-directional and is intended for displaying price
        /// records.
        /// </summary>
        protected virtual void CreateFuelUnitPriceMaps()
        {
            // Adds the related destination's DestinationName to the audit names. The
            // TransportDestination navigation therefore has to be populated when the price is
            // mapped.
            this.CreateMap<FuelUnitPrice, FuelUnitPriceModel>()
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
                .ForMember(dest => dest.TransportDestinationName, mo => mo.MapFrom(x => x.TransportDestination.DestinationName));
        }
    }
}
