/*
 * Builds two-way AutoMapper maps between the transport vehicle expense and formula math operator
 * entities and their web models, inside a partial mapping profile. The entity-to-model maps turn
 * related entities into display strings such as plate numbers, vendor name and user full names.
 * The model-to-entity maps skip navigation properties, the deleted flag and audit fields, so
 * mapping a model onto an existing entity leaves those members as they were.
 */
using AutoMapper;

using CaldeTec.Services.Users;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Web.Models.Expenses;
using CaldeTec.Core.Domain.Formulas;
using CaldeTec.Web.Models.Formulas;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        #region Methods

        /// <summary>
        /// Registers both directions for expenses; the entity-to-model direction also runs a
        /// follow-up action after member mapping.
        /// </summary>
        protected virtual void CreateTransportVehicleExpenseMaps()
        {
            // The Available lists and the formatted amount are ignored here, so this map leaves
            // them at their defaults. Optional relations fall back to an empty string, and the
            // last updater falls back to null: an expense with no trailer gets TrailerPlateNumber
            // "", while one never updated gets a null LastUpdatedByUserFullName.
            // TransportVehicleExpenseModelMappingAction runs after these members are set.
            CreateMap<TransportVehicleExpense, TransportVehicleExpenseModel>()
                .ForMember(dest => dest.AvailableExpenseTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportOrders, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicles, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTrailers, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableVendors, mo => mo.Ignore())
                .ForMember(dest => dest.ExpenseAmountFormatted, mo => mo.Ignore())
                .ForMember(dest => dest.ExpenseTypeName, mo => mo.MapFrom(x => x.ExpenseType.ExpenseTypeName))
                .ForMember(dest => dest.TransportOrderNumber, mo => mo.MapFrom(x => x.TransportOrder != null ? x.TransportOrder.TransportOrderNumber : string.Empty))
                .ForMember(dest => dest.TransportVehiclePlateNumber, mo => mo.MapFrom(x => x.TransportVehicle != null ? x.TransportVehicle.VehiclePlateNumber : string.Empty))
                .ForMember(dest => dest.TrailerPlateNumber, mo => mo.MapFrom(x => x.Trailer != null ? x.Trailer.PlateNumber : string.Empty))
                .ForMember(dest => dest.VendorName, mo => mo.MapFrom(x => x.Vendor != null ? x.Vendor.VendorShortName : string.Empty))
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : null))
                .AfterMap<TransportVehicleExpenseModelMappingAction>();

            // Related entities and audit members are ignored, so mapping a posted model onto a
            // loaded entity copies only the remaining members and keeps the stored creator,
            // updater, timestamps and deleted flag.
            CreateMap<TransportVehicleExpenseModel, TransportVehicleExpense>()
                .ForMember(dest => dest.ExpenseType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrder, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicle, mo => mo.Ignore())
                .ForMember(dest => dest.Trailer, mo => mo.Ignore())
                .ForMember(dest => dest.Vendor, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        /// <summary>
        /// Has no Available lists, so it needs fewer ignores than the expense maps.
        /// </summary>
        protected virtual void CreateFormulaMathOperatorMaps()
        {
            // Only the user display names need explicit rules; all other members map by matching
            // names.
            CreateMap<FormulaMathOperator, FormulaMathOperatorModel>()
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : null));

            // Ignores the same audit and deletion members as the expense model-to-entity map, so
            // those stay as stored on the entity.
            CreateMap<FormulaMathOperatorModel, FormulaMathOperator>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        #endregion
    }
}
