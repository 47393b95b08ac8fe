/*
 * Registers AutoMapper maps between three transport-vehicle entities and their web models as one
 * part of a partial mapping profile. Each method adds an entity-to-model map that flattens related
 * objects (user names, plate number, account and currency names) into display fields and ignores
 * selection lists and other model-only fields. Two methods also add a model-to-entity map that
 * ignores audit and navigation members, so mapping a posted model leaves those members untouched.
 * Each map exists only once its method is called during profile configuration.
 */
using System.Linq;
using AutoMapper;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.TransportVehicles;
using System.Web.Mvc;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.Vehicles;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.Users;
using CaldeTec.Services.Users;
using CaldeTec.Services.TransportVehicles;
using CaldeTec.Services.Vehicles;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Maps vehicle statuses both ways. Entity to model calls GetFullName on the creating and
        /// last-updating user objects. Model to entity ignores IsDeleted, the timestamps and every
        /// creator and updater member, so the ignored values on the destination entity are left as
        /// they were.
        /// </summary>
        protected virtual void CreateTransportVehicleStatusMaps()
        {
            //Entity ------ Model
            CreateMap<TransportVehicleStatus, TransportVehicleStatusModel>()
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()));

            //Model ------ Entity
            CreateMap<TransportVehicleStatusModel, TransportVehicleStatus>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        /// <summary>
        /// Maps daily out-of-service records both ways. LoadingDestinationBelongsTo takes the name
        /// of the first destination flagged IsRegisteredWarehouse, or null if none is flagged.
        /// TransportVehicleCariInfo takes the account name with the latest EffectiveDate: of two
        /// account links, the one with the later date wins. CreatedByUserFullName becomes an empty
        /// string when there is no creating user. The reverse map ignores the TransportVehicle and
        /// TransportVehicleStatus navigations as well as all audit fields.
        /// </summary>
        protected virtual void CreateTransportVehicleDailyOutOfServiceMaps()
        {
            //Entity ------ Model
            CreateMap<TransportVehicleDailyOutOfService, TransportVehicleDailyOutOfServiceModel>()
                .ForMember(dest => dest.AvailableTransportVehicles, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleStatuses, mo => mo.Ignore())
                .ForMember(dest => dest.ListModel, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleInfo, mo => mo.MapFrom(x => x.TransportVehicle.VehiclePlateNumber))
                .ForMember(dest => dest.LoadingDestinationBelongsTo, mo => mo.MapFrom(x => x.TransportVehicle.TransportVehicleDestinations.Where(d => d.IsRegisteredWarehouse).Select(d => d.TransportDestination.DestinationName).FirstOrDefault()))
                .ForMember(dest => dest.TransportVehicleCariInfo, mo => mo.MapFrom(x => x.TransportVehicle.TransportVehicleCurrentAccounts.OrderByDescending(a => a.EffectiveDate).Select(a => a.CurrentAccount.Name).FirstOrDefault()))
                .ForMember(dest => dest.TransportVehicleStatusName, mo => mo.MapFrom(x => x.TransportVehicleStatus.TransportVehicleStatusName))
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser == null ? string.Empty : x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.Ignore())
                .ForMember(dest => dest.IsActive, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore());

            //Model ------ Entity
            CreateMap<TransportVehicleDailyOutOfServiceModel, TransportVehicleDailyOutOfService>()
                .ForMember(dest => dest.TransportVehicle, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleStatus, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        /// <summary>
        /// Maps clearance balances from entity to model only. CurrencyCode and CurrentAccountName
        /// are flattened from their related objects. The selection lists, the formatted total, the
        /// approver and updater names, and ClearanceDetail are ignored.
        /// TransportVehicleClearanceBalanceModelMappingAction runs after all member mappings, so it
        /// works on the model once those members are filled.
        /// </summary>
        protected virtual void CreateTransportVehicleClearanceBalanceMaps()
        {
            //Entity ------ Model
            CreateMap<TransportVehicleClearanceBalance, TransportVehicleClearanceBalanceModel>()
                .ForMember(dest => dest.AvailableCurrentAccounts, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableUnitOfMeasures, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableClearances, mo => mo.Ignore())
                .ForMember(dest => dest.TotalClearanceAmountFormatted, mo => mo.Ignore())
                .ForMember(dest => dest.CurrencyCode, mo => mo.MapFrom(x => x.Currency.CurrencyCode))
                .ForMember(dest => dest.CurrentAccountName, mo => mo.MapFrom(x => x.CurrentAccount.Name))
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.ApprovedByUserFullName, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedByUserFullName, mo => mo.Ignore())
                .ForMember(dest => dest.ClearanceDetail, mo => mo.Ignore())
                .AfterMap<TransportVehicleClearanceBalanceModelMappingAction>();
        }
    }
}
