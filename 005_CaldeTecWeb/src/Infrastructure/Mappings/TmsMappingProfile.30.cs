using System;
using Autofac;
using AutoMapper;
using CaldeTec.Core.Domain.Accidents;
using CaldeTec.Core.Domain.Accounts;
using CaldeTec.Core.Domain.AuditLogs;
using CaldeTec.Core.Domain.Bookings;
using CaldeTec.Core.Domain.CenterServices;
using CaldeTec.Core.Domain.ContainerSpecifications;
using CaldeTec.Core.Domain.ContainerTypes;
using CaldeTec.Core.Domain.Containers;
using CaldeTec.Core.Domain.Countries;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.FuelCards;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.Seals;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.VehicleFuels;
using CaldeTec.Web.Models.Accidents;
using CaldeTec.Web.Models.Accounts;
using CaldeTec.Web.Models.AuditLogs;
using CaldeTec.Web.Models.Bookings;
using CaldeTec.Web.Models.CenterServices;
using CaldeTec.Web.Models.ContainerSpecifications;
using CaldeTec.Web.Models.ContainerTypes;
using CaldeTec.Web.Models.Containers;
using CaldeTec.Web.Models.Countries;
using CaldeTec.Web.Models.Expenses;
using CaldeTec.Web.Models.FuelCards;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.Regions;
using CaldeTec.Web.Models.Seals;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.Users;
using CaldeTec.Web.Models.VehicleFuels;
using CaldeTec.Services.Users;
using System.Linq.Dynamic;
using CaldeTec.Core.Domain.Jobs;
using CaldeTec.Core.Domain.Offices;
using CaldeTec.Web.Models.Jobs;
using CaldeTec.Web.Models.Offices;
using CaldeTec.Core.Domain.General;
using CaldeTec.Web.Models.General;
using CaldeTec.Data.Models;
using CaldeTec.Web.Models.DocumentTypes;
using CaldeTec.Core.Domain.DocumentTypes;
using CaldeTec.Services.DocumentTypes;
using CaldeTec.Core.Domain.VehicleTpmsDevices;
using CaldeTec.Web.Models.VehicleTpmsDevices;
using System.Data.Entity;
using CaldeTec.Core.Domain.Drivers;
using CaldeTec.Core.Domain.TransportVehicleAcquisitions;
using CaldeTec.Web.Models.Drivers;
using CaldeTec.Web.Models.TransportVehicleAcquisitions;
using CaldeTec.Core.Domain.QuestionnaireTemplates;
using CaldeTec.Web.Models.QuestionnaireTemplates;
using CaldeTec.Core.Domain.JobSchedules;
using CaldeTec.Core.Domain.TransportVehicleFuelings;
using CaldeTec.Web.Factories.TransportVehicleManagements;
using CaldeTec.Web.Models.TransportVehicleFuelings;
using CaldeTec.Web.Models.VehicleTpmsDeviceInfos;
using CaldeTec.Core.Domain.Clients;
using JobSchedulesMap = CaldeTec.Data.Mapping.JobSchedules;
using CaldeTec.Core.Domain.TransportVehicleCustomers;
using CaldeTec.Core.Domain.TransportServices;
using CaldeTec.Web.Models.JobSchedules;
using CaldeTec.Services.ContainerTypes;
using CaldeTec.Web.Factories;
using CaldeTec.Core.Domain.EquipmentBrokens;
using CaldeTec.Web.Models.EquipmentBrokens;
using CaldeTec.Web.Models.TransportVehicleCustomers;
using CaldeTec.Web.Models.TransportServices;
using CaldeTec.Core.Domain.JobTmss;
using CaldeTec.Web.Models.JobTmss;
using CaldeTec.Web.Models.TmsBookings;
using CaldeTec.Web.Models.TransportVehicleEvacuationHistories;
using CaldeTec.Web.Models.TmsBookingRoutingDestinationTypes;
using CaldeTec.Web.Models.JobSchedulerTmss;
using CaldeTec.Core.Domain.JobSchedulerTmss;
using CaldeTec.Core.Domain.JobTmsDocuments;
using CaldeTec.Web.Models.JobTmsDocuments;
using CaldeTec.Services.History;
using CaldeTec.Web.Models.Dashboards;
using CaldeTec.Services.MeasureUnitConversions;
using CaldeTec.Core.Domain.MeasureUnitConversionLogs;
using CaldeTec.Web.Models.MeasureUnitConversions;
using CaldeTec.Web.Models.MeasureUnitConversionLogs;
using CaldeTec.Data.Configuration;
using CaldeTec.Core.Events;
using CaldeTec.Services.Logging;
using CaldeTec.Core.Domain.TransportVehicleBreakDowns;
using CaldeTec.Services.TransportVehicleBreakDowns;
using CaldeTec.Web.Models.TransportVehicleBreakDowns;
using CaldeTec.Core.Domain.NavigationTasks;
using CaldeTec.Services.TmsDistances;

namespace CaldeTec.Web.Infrastructure.Mappings;

/// <summary>
/// AutoMapper profile for all models
/// </summary>
public partial class TmsMappingProfile : Profile
{
    #region Transport Vehicle Wages

    /// <summary>
    /// Create TransportVehicleWage maps
    /// </summary>
    protected virtual void CreateTransportVehicleWageMaps()
    {
        //UI mapping
        CreateMap<TransportVehicleWage, TransportVehicleWageModel>()
            .ForMember(dest => dest.AvailableRegions, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableTransportVehicleTypes, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableCategories, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableTransportVehicles, mo => mo.Ignore())
            .ForMember(dest => dest.TransportVehicleCategoryName, mo => mo.MapFrom(x => x.TransportVehicleCategory.Name))
            .ForMember(dest => dest.TransportVehiclePlate, mo => mo.MapFrom(x => x.TransportVehicle.Plate))
            .ForMember(dest => dest.TransportVehicleTypeName, mo => mo.MapFrom(x => x.TransportVehicleType.Name))
            .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser.GetFullName()))
            .ForMember(dest => dest.LastUpdatedUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
            ;
        // The reverse map copies only what a posted form may change. IsDeleted, AddedByUserId,
        // CreatedOn and UpdatedOn are left as they stand on the destination, so mapping onto a
        // loaded record never clears its soft-delete flag, creator or timestamps. Those values
        // have to be set outside this map. LastUpdatedByUserId is not in the ignore list, so it
        // still maps by name from the model if the model has a member of that name. Adding audit
        // members to the entity without listing them here would let the form overwrite them. The
        // related objects (type, vehicle, category, region and both users) are ignored so the map
        // never builds or replaces a navigation object from form data. Links to those records can
        // change only through members that map by name, such as foreign key ids. Dropping one of
        // these ignores could make Entity Framework treat a half-filled object as a new or changed
        // related row.
        CreateMap<TransportVehicleWageModel, TransportVehicleWage>()
            .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
            .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
            .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
            .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
            .ForMember(dest => dest.TransportVehicleType, mo => mo.Ignore())
            .ForMember(dest => dest.TransportVehicle, mo => mo.Ignore())
            .ForMember(dest => dest.TransportVehicleCategory, mo => mo.Ignore())
            .ForMember(dest => dest.Region, mo => mo.Ignore())
            .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
            .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
            ;
    }

    #endregion

    #region Expense Type

    /// <summary>
    /// Create ExpenseType maps
    /// </summary>
    protected virtual void CreateExpenseTypeMaps()
    {
        //UI mapping
        CreateMap<ExpenseType, ExpenseTypeModel>()
            .ForMember(dest => dest.AvailableUserRoles, mo => mo.Ignore())
            .ForMember(dest => dest.SelectedUserRoleIds, mo => mo.Ignore())
            .ForMember(dest => dest.SelectedUserRoleNames, mo => mo.Ignore())
            .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
            .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
            .AfterMap<ExpenseTypeModelMappingAction>();

        // Unlike the wage map, both the creator and the last-updater ids are ignored here, along
        // with both timestamps and IsDeleted. Nothing from the form can change who created or last
        // changed an expense type, or when. ExpenseTypeUserRoles is never filled by member
        // mapping, so the role links come only from ExpenseTypeEntityMappingAction, which runs
        // after all members are copied. The forward map likewise ignores the role selection
        // members and leaves them to ExpenseTypeModelMappingAction. Any new audit or collection
        // member on ExpenseType needs an ignore entry here, or the form's value for it will be
        // copied over the stored one.
        CreateMap<ExpenseTypeModel, ExpenseType>()
            .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
            .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
            .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
            .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
            .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
            .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
            .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
            .ForMember(dest => dest.ExpenseTypeUserRoles, mo => mo.Ignore())
            .AfterMap<ExpenseTypeEntityMappingAction>();
    }

    #endregion
}
