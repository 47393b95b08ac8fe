/*
 * Registers the AutoMapper conversions between the transport order entity and its web view model,
 * in both directions, as one part of a larger mapping profile. Reading maps the entity to the
 * model by flattening related records into display names and nesting related records as
 * sub-models. The sub-models are mapped through other maps in the same configuration. A
 * post-mapping action then finishes the model. Writing maps the posted model back onto an entity
 * but skips keys, relations, audit fields and child collections, so only plain editable values
 * come from the form.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Configuration;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Localization;
using CaldeTec.Web.Models.Logging;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequestBiddings;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.UserManagement;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// The maps declared here exist only if this method runs while the profile is being
        /// configured. Because the method is virtual, a derived profile can replace both maps at
        /// once. Any override has to supply both directions, or the reverse map is lost.
        /// </summary>
        protected virtual void CreateTransportOrderMaps()
        {
            // Members marked Ignore are left at the model's defaults by this map. They are also
            // exempt from AutoMapper's unmapped-member validation, so a new model property must be
            // either listed here or given a source. The ignored members are select lists, blank
            // sub-models for add forms, status counters and UI flags, so something after mapping
            // has to fill them. Navigation chains such as TransportRequest.TransportRequestNumber
            // are flattened into names through expression MapFrom. Two user names guard against
            // null explicitly, so a missing updater or deleter gives "" rather than a null string.
            // OrderVehicleCount is just the collection size: an order with three vehicle rows gets
            // 3. The nested members such as TransportRequestModel and TransportOrderVehiclesModels
            // need their own maps for those types to be registered, or mapping fails.
            // TransportOrderModelMappingAction runs after every member above is assigned, so it
            // sees the filled model and can build on it.
            this.CreateMap<TransportOrder, TransportOrderModel>()

                //Ignoring Select List
                .ForMember(dest => dest.AvailableVehicleCounts, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTemplates, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCarrierCompanies, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableOwnedVehicles, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableDriverUsers, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportDestinationRoutes, mo => mo.Ignore())

                //Ignoring NewModels
                .ForMember(dest => dest.NewTransportOrderAttachmentModel, mo => mo.Ignore())
                .ForMember(dest => dest.NewTransportOrderVehicleModel, mo => mo.Ignore())
                .ForMember(dest => dest.NewTransportVehicleModel, mo => mo.Ignore())
                .ForMember(dest => dest.NewDriverUserModel, mo => mo.Ignore())
                .ForMember(dest => dest.NewTransportOrderExpenseModel, mo => mo.Ignore())

                .ForMember(dest => dest.IsEditable, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleCount, mo => mo.Ignore())
                .ForMember(dest => dest.DefaultStatusCount, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleAssignedCount, mo => mo.Ignore())
                .ForMember(dest => dest.FinalizedCount, mo => mo.Ignore())
                .ForMember(dest => dest.ClosedCount, mo => mo.Ignore())
                .ForMember(dest => dest.CanceledCount, mo => mo.Ignore())
                .ForMember(dest => dest.OnMovingCount, mo => mo.Ignore())
                .ForMember(dest => dest.CustomerNames, mo => mo.Ignore())
                .ForMember(dest => dest.MaterialNames, mo => mo.Ignore())
                .ForMember(dest => dest.MaterialProductGroupInfo, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicle, mo => mo.Ignore())
                .ForMember(dest => dest.IsTemplateSavingOn, mo => mo.Ignore())
                .ForMember(dest => dest.OwnedVehicleId, mo => mo.Ignore())
                .ForMember(dest => dest.OwnedVehicleDriverId, mo => mo.Ignore())
                .ForMember(dest => dest.IsInEdit, mo => mo.Ignore())
                .ForMember(dest => dest.UserCanPlanReturnLoad, mo => mo.Ignore())
                .ForMember(dest => dest.TotalPrice, mo => mo.Ignore())
                .ForMember(dest => dest.FormattedTotalPrice, mo => mo.Ignore())

                //Custom Mapping
                .ForMember(dest => dest.TransportRequestNumber, mo => mo.MapFrom(x => x.TransportRequest.TransportRequestNumber))
                .ForMember(dest => dest.TransportOrderStatusName, mo => mo.MapFrom(x => x.TransportOrderStatus.TransportOrderStatusDescription))
                .ForMember(dest => dest.CarrierCompanyName, mo => mo.MapFrom(x => x.CarrierCompany.CompanyName))
                .ForMember(dest => dest.ContractorCompanyName, mo => mo.MapFrom(x => x.ContractorCompany.CompanyName))
                .ForMember(dest => dest.TransportOrderOpenedByUserFullName, mo => mo.MapFrom(x => x.TransportOrderOpenedByUser.GetFullName()))
                .ForMember(dest => dest.TransportOrderOpenedByUserPhone, mo => mo.MapFrom(x => x.TransportOrderOpenedByUser.MobilePhone))
                .ForMember(dest => dest.TransportOrderCreatedByUserFullName, mo => mo.MapFrom(x => x.TransportOrderCreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom((x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : "")))
                .ForMember(dest => dest.DeletedByUserFullName, mo => mo.MapFrom((x => x.DeletedByUser != null ? x.DeletedByUser.GetFullName() : "")))
                .ForMember(dest => dest.OrderVehicleCount, mo => mo.MapFrom((x => x.TransportOrderVehicles.Count)))
                .ForMember(dest => dest.TransportRequestModel, mo => mo.MapFrom((x => x.TransportRequest)))
                .ForMember(dest => dest.TransportRequestBiddingModel, mo => mo.MapFrom((x => x.TransportRequestBidding)))
                .ForMember(dest => dest.TransportOrderStatusModel, mo => mo.MapFrom((x => x.TransportOrderStatus)))
                .ForMember(dest => dest.CarrierCompanyModel, mo => mo.MapFrom((x => x.CarrierCompany)))
                .ForMember(dest => dest.ContractorCompanyModel, mo => mo.MapFrom((x => x.ContractorCompany)))
                .ForMember(dest => dest.TransportOrderVehiclesModels, mo => mo.MapFrom((x => x.TransportOrderVehicles)))
                .ForMember(dest => dest.TransportDestinationRouteInfo, mo => mo.MapFrom((x => x.TransportDestinationRoute)))

                .AfterMap<TransportOrderModelMappingAction>();

            // Used to apply a posted model to an entity, any member listed here keeps the entity's
            // current value when mapping onto an existing instance. That covers the request,
            // bidding, status and contractor links, the order number, the creator and opener, the
            // creation and update stamps, the delete flag, and the attachment, vehicle and waybill
            // collections. These therefore cannot be changed through the form and must be set by
            // other code. Members not listed are copied from the model by matching names, so a
            // property added to both types becomes writable from the form unless it is added to
            // this list.
            this.CreateMap<TransportOrderModel, TransportOrder>()

                //Ignoring Domain Models
                .ForMember(dest => dest.TransportRequestId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequest, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestBiddingId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestBidding, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderStatusId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderStatus, mo => mo.Ignore())
                .ForMember(dest => dest.ContractorCompanyId, mo => mo.Ignore())
                .ForMember(dest => dest.ContractorCompany, mo => mo.Ignore())
                .ForMember(dest => dest.CarrierCompany, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderNumber, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderOpenedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderOpenedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderCreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderCreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderCreatedDate, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.DeletedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.DeletedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderAttachments, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicles, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderWaybills, mo => mo.Ignore())
                ;
        }
    }
}
