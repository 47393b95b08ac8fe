/*
 * Registers AutoMapper maps for three record kinds in this partial profile: transport order
 * standard expenses, fuel purchases and vehicle till types. Expenses map one way, from entity to
 * model, flattening related records into display names. Fuel purchases and till types map both
 * ways: outbound maps add user full names, and inbound maps leave audit members alone. Each method
 * only calls CreateMap, so it must run before a mapper configuration is built from this profile.
 */
using System;
using AutoMapper;
using CaldeTec.Core.Domain.Configuration;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Messages;
using CaldeTec.Services.TransportVehicles;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Web.Models.Fuel;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.Users;
using CaldeTec.Services.TransportOrders;
using CaldeTec.Web.Models.Import;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Registers the read-only expense map; no model-to-entity map is created here, so expenses
        /// cannot be mapped back through this method.
        /// </summary>
        protected virtual void CreateTransportOrderStandartExpenseMaps()
        {
            #region TransportOrderStandartExpense Model --> DTO

            // Each name member is read through a navigation property, so the related destination,
            // vehicle type, expense type and category must be loaded for the names to be filled.
            CreateMap<TransportOrderStandartExpense, TransportOrderStandartExpenseModel>()
                .ForMember(dest => dest.ParentTransportDestinationName, mo => mo.MapFrom(x => x.ParentTransportDestination.DestinationName))
                .ForMember(dest => dest.TransportDestinationName, mo => mo.MapFrom(x => x.TransportDestination.DestinationName))
                .ForMember(dest => dest.TransportVehicleTypeName, mo => mo.MapFrom(x => x.TransportVehicleType.VehicleTypeDescription))
                .ForMember(dest => dest.ExpenseTypeName, mo => mo.MapFrom(x => x.ExpenseType.ExpenseTypeName))
                .ForMember(dest => dest.TransportVehicleCategoryName, mo => mo.MapFrom(x => x.TransportVehicleCategory.CategoryDescription))
                
                ;

            #endregion
        }

        /// <summary>
        /// Registers both directions for fuel purchases.
        /// </summary>
        protected virtual void CreateFuelPurchaseMaps()
        {
            #region Fuel Purchase -> Model

            // Blank or whitespace-only reference numbers and station codes become "*" for display,
            // e.g. "  " gives "*", while "ST12" passes through unchanged.
            CreateMap<FuelPurchase, FuelPurchaseModel>()                
                .ForMember(dest => dest.FuelProviderReferenceNumber, mo => mo.MapFrom(x => !string.IsNullOrWhiteSpace(x.FuelProviderReferenceNumber) ? x.FuelProviderReferenceNumber : "*"))
                .ForMember(dest => dest.StationCode, mo => mo.MapFrom(x => !string.IsNullOrWhiteSpace(x.StationCode) ? x.StationCode : "*"))
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => (x.CreatedByUser).GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => (x.LastUpdatedByUser).GetFullName()))
                ;

            // The reference number and station code still map by name, so a "*" shown on the model
            // is written back literally. Ignored members keep whatever the destination entity
            // already holds, so creation and audit data survive an update from a posted model.
            CreateMap<FuelPurchaseModel, FuelPurchase>()
                 .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
                ;

            #endregion

        }

        /// <summary>
        /// Registers both directions for till types; the explicit members repeat what name matching
        /// would do anyway.
        /// </summary>
        protected virtual void CreateTransportVehicleTillTypeMaps()
        {
            #region Transport Vehicle Till Type -> Model

            // The two full names come from the added-by and updated-by user navigations, which
            // must be loaded for these names to be filled.
            CreateMap<TransportVehicleTillType, TransportVehicleTillTypeModel>()
                .ForMember(dest => dest.TillType, mo => mo.MapFrom(x => x.TillType))
                .ForMember(dest => dest.IsActive, mo => mo.MapFrom(x => x.IsActive))
                .ForMember(dest => dest.IsDeleted, mo => mo.MapFrom(x => x.IsDeleted))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser.GetFullName()))
                .ForMember(dest => dest.RecordUpdatedByUserFullName, mo => mo.MapFrom(x => x.RecordUpdatedByUser.GetFullName()))
                ;

            // The adding user and the record dates are ignored, so mapping onto an existing entity
            // keeps its original values.
            CreateMap<TransportVehicleTillTypeModel, TransportVehicleTillType>()
                .ForMember(dest => dest.TillType, mo => mo.MapFrom(x => x.TillType))
                .ForMember(dest => dest.IsActive, mo => mo.MapFrom(x => x.IsActive))
                .ForMember(dest => dest.IsDeleted, mo => mo.MapFrom(x => x.IsDeleted))
                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.RecordAddedDate, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())

                ;

            #endregion
        }
    }
}
