/*
 * Defines two pairs of AutoMapper maps, one between transport vehicle wages and their view model
 * and one between expense types and their view model. The entity-to-model maps flatten related
 * records into display strings such as plate number, category description and user full names, and
 * leave the selection lists on the model unmapped. The model-to-entity maps ignore navigation
 * objects, audit timestamps, user references and the deletion flag, so mapping a posted model onto
 * an existing entity leaves those members as they were. Each expense type map then runs an
 * after-map action once member mapping is done.
 */
using System;
using Autofac;
using AutoMapper;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Web.Models.Expenses;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.Regions;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.Users;
using CaldeTec.Services.Users;
using System.Linq.Dynamic;
using System.Data.Entity;
using CaldeTec.Web.Factories;
using CaldeTec.Services.Logging;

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
            .ForMember(dest => dest.TransportVehicleCategoryName, mo => mo.MapFrom(x => x.TransportVehicleCategory.CategoryDescription))
            .ForMember(dest => dest.TransportVehiclePlate, mo => mo.MapFrom(x => x.TransportVehicle.VehiclePlateNumber))
            .ForMember(dest => dest.TransportVehicleTypeName, mo => mo.MapFrom(x => x.TransportVehicleType.VehicleTypeDescription))
            .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser.GetFullName()))
            .ForMember(dest => dest.LastUpdatedUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
            ;
        // Members not listed here map by AutoMapper's name convention. The ignored navigation
        // objects and creation and update fields keep their current values when mapping onto a
        // loaded entity, or their defaults on a new one. LastUpdatedByUser is ignored, but
        // LastUpdatedByUserId is not, unlike AddedByUserId.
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

        // ExpenseTypeUserRoles is ignored here, so the role links are not built from the model's
        // selected role ids by convention. AfterMap with a type argument makes AutoMapper create
        // ExpenseTypeEntityMappingAction and call it with the source and destination after all
        // other members are set.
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
