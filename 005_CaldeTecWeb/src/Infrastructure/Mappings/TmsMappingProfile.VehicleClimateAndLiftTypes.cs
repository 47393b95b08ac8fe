/*
 * Registers AutoMapper maps in both directions between the vehicle climate-type and lift-type
 * entities and their web models, as part of the shared mapping profile. Each method adds its maps
 * only when it is called during profile setup. Both follow one pattern: entity-to-model turns the
 * audit users into display names, and model-to-entity copies the editable fields while leaving the
 * creation and timestamp fields alone.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Common;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.Users;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Virtual, so a derived profile can replace or extend these climate-type maps.
        /// </summary>
        protected virtual void CreateTransportVehicleClimateTypeMaps()
        {
            // The two full-name members come from calling GetFullName on the entity's AddedByUser
            // and RecordUpdatedByUser, so the model shows whichever users are attached to the
            // entity when it is mapped.
            CreateMap<TransportVehicleClimateType, TransportVehicleClimateTypeModel>()
                .ForMember(dest => dest.ClimateType, mo => mo.MapFrom(x => x.ClimateType))
                .ForMember(dest => dest.IsActive, mo => mo.MapFrom(x => x.IsActive))
                .ForMember(dest => dest.IsDeleted, mo => mo.MapFrom(x => x.IsDeleted))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser.GetFullName()))
                .ForMember(dest => dest.RecordUpdatedByUserFullName, mo => mo.MapFrom(x => x.RecordUpdatedByUser.GetFullName()));

            // The creator, its id and the added date are ignored, so mapping a model onto an
            // existing entity keeps the values the entity already holds instead of overwriting
            // them from model data.
            CreateMap<TransportVehicleClimateTypeModel, TransportVehicleClimateType>()
                .ForMember(dest => dest.ClimateType, mo => mo.MapFrom(x => x.ClimateType))
                .ForMember(dest => dest.IsActive, mo => mo.MapFrom(x => x.IsActive))
                .ForMember(dest => dest.IsDeleted, mo => mo.MapFrom(x => x.IsDeleted))
                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.RecordAddedDate, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore());
        }

        /// <summary>
        /// Mirrors the climate-type maps member for member, with LiftType in place of ClimateType.
        /// </summary>
        protected virtual void CreateTransportVehicleLiftTypeMaps()
        {
            // The full-name members are resolved by calling GetFullName on each audit user on the
            // entity.
            CreateMap<TransportVehicleLiftType, TransportVehicleLiftTypeModel>()
                .ForMember(dest => dest.LiftType, mo => mo.MapFrom(x => x.LiftType))
                .ForMember(dest => dest.IsActive, mo => mo.MapFrom(x => x.IsActive))
                .ForMember(dest => dest.IsDeleted, mo => mo.MapFrom(x => x.IsDeleted))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser.GetFullName()))
                .ForMember(dest => dest.RecordUpdatedByUserFullName, mo => mo.MapFrom(x => x.RecordUpdatedByUser.GetFullName()));

            // RecordUpdateDate is ignored along with the creation fields, so this map never writes
            // either timestamp from the model.
            CreateMap<TransportVehicleLiftTypeModel, TransportVehicleLiftType>()
                .ForMember(dest => dest.LiftType, mo => mo.MapFrom(x => x.LiftType))
                .ForMember(dest => dest.IsActive, mo => mo.MapFrom(x => x.IsActive))
                .ForMember(dest => dest.IsDeleted, mo => mo.MapFrom(x => x.IsDeleted))
                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.RecordAddedDate, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore());
        }
    }
}
