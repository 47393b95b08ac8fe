/*
 * AutoMapper maps between transport order history and attachment entities and their web models, in
 * both directions. The entity-to-model maps flatten related entities into display text: status
 * descriptions, user full names and formatted dates. The model-to-entity maps ignore navigation
 * properties and server-set fields, so mapping a posted model onto an entity leaves those members
 * unchanged. Both methods are protected virtual members of the partial profile and register
 * nothing unless called.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Common;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Security;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.Users;
using CaldeTec.Web.Models.Common;
using System.Linq.Expressions;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Media;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Web.Models.Messages;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        protected virtual void CreateTransportOrderHistoryMaps()
        {
            // Status name and user full name are read through the related TransportOrderStatus and
            // User objects. User names are built by the GetFullName extension.
            this.CreateMap<TransportOrderHistory, TransportOrderHistoryModel>()
                .ForMember(dest => dest.TransportOrderStatusName, mo => mo.MapFrom(x => x.TransportOrderStatus.TransportOrderStatusDescription))
                .ForMember(dest => dest.UserFullName, mo => mo.MapFrom(x => x.User.GetFullName()))
                ;
            // Navigation properties are ignored, so only same-named members are copied by
            // convention. The related objects must be set or loaded separately.
            this.CreateMap<TransportOrderHistoryModel, TransportOrderHistory>()
                .ForMember(dest => dest.TransportOrder, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderStatus, mo => mo.Ignore())
                .ForMember(dest => dest.User, mo => mo.Ignore());
        }

        protected virtual void CreateTransportOrderAttachmentMaps()
        {
            // The ignored members, such as the available vehicle, type and route lists, display
            // names, document URL and icon path, are left unset by member mapping.
            // TransportOrderAttachmentModelMappingAction runs after all members are mapped and
            // works on the finished source and destination pair.
            this.CreateMap<TransportOrderAttachment, TransportOrderAttachmentModel>()
                .ForMember(dest => dest.AvailableTransportOrderVehicles, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportOrderAttachmentTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportOrderVehicleRoutes, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleName, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleRouteInfo, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderAttachmentTypeName, mo => mo.Ignore())
                .ForMember(dest => dest.DocumentUrl, mo => mo.Ignore())
                .ForMember(dest => dest.iconPath, mo => mo.Ignore())
                .ForMember(dest => dest.UserFullName, mo => mo.MapFrom(x => x.User.GetFullName()))
                .ForMember(dest => dest.DeletedByUserFullName, mo => mo.MapFrom(x => x.DeletedUser.GetFullName()))
                .ForMember(dest => dest.DateOfAttachmentFormatted, mo => mo.MapFrom(x => x.DateOfAttachment.ToString("G")))
                .ForMember(dest => dest.DateOfAttachmentRelativeFormat, mo => mo.MapFrom(x => x.DateOfAttachment.ToString("s")))
                .ForMember(dest => dest.TransportOrderAttachmentStatusName, mo => mo.MapFrom(x => x.TransportOrderAttachmentStatus.StatusDescription))
                .ForMember(dest => dest.ApprovedByUserFullName, mo => mo.MapFrom(x => x.ApprovedByUser.GetFullName()))
                .ForMember(dest => dest.TransportOrderAttachmentStatusModel, mo => mo.MapFrom(x => x.TransportOrderAttachmentStatus))
                .AfterMap<TransportOrderAttachmentModelMappingAction>();

            // Id, the owning user, the attachment date, all deletion fields and the approving user
            // are ignored. On an existing entity they keep their current values, and on a new one
            // they keep their defaults.
            this.CreateMap<TransportOrderAttachmentModel, TransportOrderAttachment>()
                .ForMember(dest => dest.TransportOrder, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicle, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleRoute, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderAttachmentStatus, mo => mo.Ignore())
                .ForMember(dest => dest.Document, mo => mo.Ignore())
                .ForMember(dest => dest.Id, mo => mo.Ignore())
                .ForMember(dest => dest.UserId, mo => mo.Ignore())
                .ForMember(dest => dest.User, mo => mo.Ignore())
                .ForMember(dest => dest.DateOfAttachment, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.DeletedDate, mo => mo.Ignore())
                .ForMember(dest => dest.DeletedUserId, mo => mo.Ignore())
                .ForMember(dest => dest.DeletedUser, mo => mo.Ignore())
                .ForMember(dest => dest.ApprovedByUser, mo => mo.Ignore())
                ;
        }
    }
}
