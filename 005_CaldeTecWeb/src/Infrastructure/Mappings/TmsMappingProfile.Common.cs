/*
 * Defines the AutoMapper maps between a transport vehicle clearance record and its screen model,
 * in both directions, as one part of a partial mapping profile. The forward map flattens related
 * company, vehicle and user data into display fields and passes the result to an after-map action.
 * The reverse map copies only members that are neither ignored nor unmatched by name, so related
 * entities, collections, audit data and calculation state on the record are left as they were.
 */
using AutoMapper;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Infrastructure.Mappings
{
public partial class TmsMappingProfile
{
    /// <summary>
    /// Registers both maps with a single call. Because the method is protected virtual, a derived
    /// profile can override it to replace or extend these maps; an override that does not call the
    /// base version registers neither map unless it creates them itself.
    /// </summary>
    protected virtual void CreateTransportVehicleClearanceMaps()
    {
        // Builds the screen model from a clearance record. Lookup lists, region and warehouse
        // selections and destination info are ignored here and left for the after-map action or
        // the controller to fill. The plate is the vehicle's plate number. Company,
        // TransportVehicle and CreatedByUser are read without
        // a null check, so they must be loaded. The updater and approver names fall back to an
        // empty string when no user is set.
        CreateMap<TransportVehicleClearance, TransportVehicleClearanceModel>()
            .ForMember(
                dest => dest.AvailableCompanies,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.AvailableTransportVehicles,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.AvailableRegions,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.AvailableWarehouses,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.RegionIds,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.RegionNames,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.WarehouseIds,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.WarehouseNames,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.TransportDestinationInfo,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.RegionId,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.RegionName,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.CompanyName,
                mo => mo.MapFrom(x => x.Company.CompanyName)
            )
            .ForMember(
                dest => dest.TransportVehiclePlate,
                mo => mo.MapFrom(x => x.TransportVehicle.VehiclePlateNumber)
            )
            .ForMember(
                dest => dest.CreatedByUserFullName,
                mo => mo.MapFrom(x => x.CreatedByUser.GetFullName())
            ).ForMember(
                dest => dest.UpdatedByUserFullName,
                mo => mo.MapFrom(x => x.UpdatedByUser != null ? x.UpdatedByUser.GetFullName() : string.Empty)
            ).ForMember(
                dest => dest.ApprovedByUserFullName,
                mo => mo.MapFrom(x => x.ApprovedByUser != null ? x.ApprovedByUser.GetFullName() : string.Empty)
            ).AfterMap<TransportVehicleClearanceModelMappingAction>();

        // Builds or updates a clearance record from a posted model. Every navigation property and
        // collection is ignored, so related entities are never created from the model and must be
        // loaded or linked elsewhere. Creation and update audit fields, the deleted flag, the
        // calculation date and retry count, and the destination are also ignored. When the model
        // is mapped onto an existing record, each ignored member keeps its current value, so a
        // form cannot overwrite who created the record or its calculation state. Each ignored
        // member is also excluded from AutoMapper's unmapped-member checks.
        CreateMap<TransportVehicleClearanceModel, TransportVehicleClearance>()
            .ForMember(
                dest => dest.Company,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.TransportVehicle,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.ApprovedByUser,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.Regions,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.TransportOrders,
                mo => mo.Ignore()
            ).ForMember(
                dest => dest.Warehouses,
                mo => mo.Ignore()
            ).ForMember(
                dest => dest.ClearanceBalances,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.IsDeleted,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.CreatedOn,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.CreatedByUserId,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.CreatedByUser,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.UpdatedOn,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.UpdatedByUserId,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.UpdatedByUser,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.CalculationDate,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.CalculationTries,
                mo => mo.Ignore()
            )
            .ForMember(
                dest => dest.TransportDestination,
                mo => mo.Ignore()
            );
    }
}
}
