/*
 * AutoMapper configuration that converts between the transport-management domain entities and the
 * web view models. It covers request destination materials (model to entity), materials, transport
 * orders and order attachments (entity to model). Each entity-to-model map turns missing related
 * users, units or routes into empty strings or an empty model, so views never receive null for
 * those members. Order vehicles are filtered to non-deleted ones before they are counted or
 * converted.
 */
using AutoMapper;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Materials;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequestBiddings;
using CaldeTec.Web.Models.TransportRequestDestinations;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Each CreateMap call here only records a map rule; AutoMapper applies the rules when the
        /// profile is added to a mapper configuration.
        /// </summary>
        public TmsMappingProfile()
        {
            // Relations, the key, the audit fields, IsWeighted and TransportType are ignored. Only
            // the remaining same-named members are copied from the posted model, and ignored
            // members keep whatever value the destination entity already holds.
            CreateMap<TransportRequestDestinationMaterialModel, TransportRequestDestinationMaterial>()
                .ForMember(x => x.TransportRequestDestination, mo => mo.Ignore())
                .ForMember(x => x.MaterialProductGroup, mo => mo.Ignore())
                .ForMember(x => x.Material, mo => mo.Ignore())
                .ForMember(x => x.Customer, mo => mo.Ignore())
                .ForMember(x => x.TransportDestination, mo => mo.Ignore())
                .ForMember(x => x.LoadingType, mo => mo.Ignore())
                .ForMember(x => x.UnloadingType, mo => mo.Ignore())
                .ForMember(x => x.IsWeighted, mo => mo.Ignore())
                .ForMember(x => x.TransportRequestDestinationMaterialId, mo => mo.Ignore())
                .ForMember(x => x.LastUpdatedByUser, mo => mo.Ignore())
                .ForMember(x => x.LastUpdatedDateUtc, mo => mo.Ignore())
                .ForMember(x => x.DeletedDateUtc, mo => mo.Ignore())
                .ForMember(x => x.TransportType, mo => mo.Ignore())
                .ForMember(x => x.MaterialProductGroup, mo => mo.Ignore());

            // With no unit of measure, MeasureName becomes an empty string instead of null.
            CreateMap<Material, MaterialModel>()
                .ForMember(x => x.MeasureName, mo => mo.MapFrom(x => x.UnitOfMeasure != null
                    ? x.UnitOfMeasure.MeasureName
                    : string.Empty));

            // VehicleCount and TransportOrderVehicles both skip deleted vehicles, so they agree:
            // three vehicles with one deleted give a count of 2 and a list of two. A missing
            // bidding becomes an empty TransportRequestBiddingModel rather than null.
            CreateMap<TransportOrder, TransportOrderModel>()
                .ForMember(x => x.CreatedByName, mo => mo.MapFrom(x => x.CreatedByUser != null
                    ? x.CreatedByUser.GetFullName()
                    : string.Empty))
                .ForMember(x => x.DeletedByName, mo => mo.MapFrom(x => x.DeletedByUser != null
                    ? x.DeletedByUser.GetFullName()
                    : string.Empty))
                .ForMember(x => x.VehicleCount, mo => mo.MapFrom(x => x.TransportOrderVehicles.Where(y => !y.IsDeleted).Count()))
                .ForMember(x => x.TransportRequestBidding, mo => mo.MapFrom(x => x.TransportRequestBidding != null
                    ? MappingExtensions.ToModel<TransportRequestBidding, TransportRequestBiddingModel>(x.TransportRequestBidding)
                    : new TransportRequestBiddingModel()))
                .ForMember(x => x.TransportOrderVehicles, mo => mo.MapFrom(x => x.TransportOrderVehicles
                    .Where(y => !y.IsDeleted)
                    .Select(y => MappingExtensions.ToModel<TransportOrderVehicle, TransportOrderVehicleModel>(y))))
                .ForMember(x => x.TransportDestinationRouteDesc, mo => mo.MapFrom(x => x.TransportDestinationRoute != null
                        ? x.TransportDestinationRoute.DestinationName
                        : string.Empty));

            // User display names fall back to an empty string when the deleting or approving user
            // is absent.
            CreateMap<TransportOrderAttachment, TransportOrderAttachmentModel>()
                .ForMember(x => x.DeletedUserName, mo => mo.MapFrom(x => x.DeletedUser != null
                    ? x.DeletedUser.GetFullName()
                    : string.Empty))
                .ForMember(x => x.ApprovedByUserName, mo => mo.MapFrom(x => x.ApprovedByUser != null
                    ? x.ApprovedByUser.GetFullName()
                    : string.Empty));
        }
    }
}
