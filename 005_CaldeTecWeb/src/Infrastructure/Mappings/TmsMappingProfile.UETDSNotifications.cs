/*
 * Registers AutoMapper maps in both directions between UETDS transport notification entities,
 * their cancel codes and the matching web models. Entity-to-model maps flatten related objects
 * into display fields, and model-to-entity maps ignore audit and deletion members so that they are
 * not taken from a posted model. The maps exist only once these methods run while the profile is
 * built.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Web.Models.Vehicles;
using CaldeTec.Services.Vehicles;
using CaldeTec.Services.Users;
using CaldeTec.Services.Tasks;
using CaldeTec.Services.Security;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Web.Models.Localization;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Directory;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Web.Models.UETDS;
using CaldeTec.Web.Models.UserManagement;
using TelneRen;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Maps cancel codes. Going to the model, the creating and updating users are each
        /// converted with ToModel&lt;User, UserModel&gt;. Going back, seven members are ignored:
        /// IsDeleted, the creator id and user, CreatedOn, UpdatedOn, and the updater id and user.
        /// Mapping a model onto an existing entity therefore leaves that entity's audit and
        /// deletion values unchanged.
        /// </summary>
        protected virtual void CreateUETDSTransportNotificationCancelCodeMaps()
        {
            //UETDSTransportNotificationCancelCode
            CreateMap<UETDSTransportNotificationCancelCode, UETDSTransportNotificationCancelCodeModel>()
               .ForMember(dest => dest.CreatedByUser, mo => mo.MapFrom(x => x.CreatedByUser.ToModel<User, UserModel>()))
               .ForMember(dest => dest.UpdatedByUser, mo => mo.MapFrom(x => x.UpdatedByUser.ToModel<User, UserModel>()));
            //model to entity

            CreateMap<UETDSTransportNotificationCancelCodeModel, UETDSTransportNotificationCancelCode>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedByUser, mo => mo.Ignore());
        }
        /// <summary>
        /// Maps transport notifications. Going to the model, the company name, order number,
        /// vehicle plate, and status name and colour come from navigation properties, and user
        /// names come from GetFullName. The load list is ignored and must be filled separately.
        /// Going back, audit members use the LastUpdatedBy names, so they stay unchanged on the
        /// entity.
        /// </summary>
        protected virtual void CreateUETDSTransportNotificationMaps()
        {
            //UETDSTransportNotification
            CreateMap<UETDSTransportNotification, UETDSTransportNotificationModel>()
               .ForMember(dest => dest.CompanyName, mo => mo.MapFrom(x => x.Company.CompanyName))
               .ForMember(dest => dest.TransportOrderNumber, mo => mo.MapFrom(x => x.TransportOrder.TransportOrderNumber))
               .ForMember(dest => dest.TransportVehiclePlateNumber, mo => mo.MapFrom(x => x.TransportVehicle.VehiclePlateNumber))
               .ForMember(dest => dest.UETDSTransportNotificationStatusName, mo => mo.MapFrom(x => x.UETDSTransportNotificationStatus.StatusName))
               .ForMember(dest => dest.UETDSTransportNotificationStatusColorCode, mo => mo.MapFrom(x => x.UETDSTransportNotificationStatus.StatusColorCode))
               .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
               .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
               .ForMember(dest => dest.UETDSTransportNotificationInfoLoadModelList, mo => mo.Ignore());
            //model to entity
            CreateMap<UETDSTransportNotificationModel, UETDSTransportNotification>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
    }
}
