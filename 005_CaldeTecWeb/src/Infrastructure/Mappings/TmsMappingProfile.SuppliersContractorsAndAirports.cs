/*
 * Sets up AutoMapper conversions in both directions between domain entities and web view models
 * for suppliers, contractors, airports, trailers and fuel consumption rates. Each entity-to-model
 * map fills display-only text such as names and counts from related entities. It skips the
 * "Available…" selection lists and the audit fields, so the code that builds the model must fill
 * those in. Each model-to-entity map copies the form values back onto the entity. The profile's
 * constructor registers every map, so the maps exist as soon as AutoMapper loads the profile.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Airports;
using CaldeTec.Core.Domain.Contractors;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Events;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.Security;
using CaldeTec.Services.Tasks;
using CaldeTec.Services.TransportVehicles;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Airports;
using CaldeTec.Web.Models.Contractors;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Fuel;
using CaldeTec.Web.Models.Materials;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.Payments;
using CaldeTec.Web.Models.Suppliers;
using CaldeTec.Web.Models.Trailers;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.UETDS;
using CaldeTec.Web.Models.Users;
using System.Dynamic;
using System.Linq.Expressions;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Represents a TMS mapping configuration
    /// </summary>
    public class TmsMappingProfile : Profile
    {
        /// <summary>
        /// The maps are registered in pairs, entity to model first and then model to entity.
        /// Ignored members are not set by the mapping, so when mapping onto an existing object they
        /// keep the value that object already had.
        /// </summary>
        public TmsMappingProfile()
        {
            // <summary>
            // Suppliers
            // </summary>
            CreateMap<Supplier, SupplierModel>()
                .ForMember(model => model.AvailableSupplierTypes, options => options.Ignore())
                .ForMember(model => model.AvailableStatuses, options => options.Ignore())
                .ForMember(model => model.SupplierTypeName, options => options.MapFrom(x => x.SupplierType.HscCode + " - " + x.SupplierType.TypeName))
                .ForMember(model => model.SupplierType, options => options.MapFrom(x => x.SupplierType_Id))
                .ForMember(model => model.CreatedOn, options => options.Ignore())
                .ForMember(model => model.UpdatedOn, options => options.Ignore())
                .ForMember(model => model.AddedOnFa, options => options.Ignore())
                .ForMember(model => model.AddedOn, options => options.Ignore())
                .ForMember(model => model.AddedBy, options => options.Ignore())
                .ForMember(model => model.UpdatedOnFa, options => options.Ignore())
                .ForMember(model => model.UpdatedBy, options => options.Ignore())
                .ForMember(entity => entity.OrderSupplierCount, options => options.MapFrom(x => x.OrderSuppliers.Count));

            // On the way back only AvailableStatuses is skipped. Every other matching member is
            // copied from the model onto the entity by name.
            CreateMap<SupplierModel, Supplier>()
                .ForMember(entity => entity.AvailableStatuses, options => options.Ignore());

            CreateMap<Contractor, ContractorModel>()
                .ForMember(model => model.AvailableStatuses, options => options.Ignore())
                .ForMember(model => model.CreatedOn, options => options.Ignore())
                .ForMember(model => model.UpdatedOn, options => options.Ignore())
                .ForMember(model => model.AddedOnFa, options => options.Ignore())
                .ForMember(model => model.AddedOn, options => options.Ignore())
                .ForMember(model => model.AddedBy, options => options.Ignore())
                .ForMember(model => model.UpdatedOnFa, options => options.Ignore())
                .ForMember(model => model.UpdatedBy, options => options.Ignore())
                .ForMember(entity => entity.OrderCount, options => options.MapFrom(x => x.Orders.Count));

            // The reverse contractor map skips AvailableStatuses and copies other same-named
            // members from the form onto the entity.
            CreateMap<ContractorModel, Contractor>()
                .ForMember(entity => entity.AvailableStatuses, options => options.Ignore());

            // The airport maps follow the same pattern as the contractor maps, but have no derived
            // count. The listed audit fields are left for the caller to fill.
            CreateMap<Airport, AirportModel>()
                .ForMember(model => model.AvailableStatuses, options => options.Ignore())
                .ForMember(model => model.CreatedOn, options => options.Ignore())
                .ForMember(model => model.UpdatedOn, options => options.Ignore())
                .ForMember(model => model.AddedOnFa, options => options.Ignore())
                .ForMember(model => model.AddedOn, options => options.Ignore())
                .ForMember(model => model.AddedBy, options => options.Ignore())
                .ForMember(model => model.UpdatedOnFa, options => options.Ignore())
                .ForMember(model => model.UpdatedBy, options => options.Ignore());

            // Airport model to entity copies every same-named member except AvailableStatuses.
            CreateMap<AirportModel, Airport>()
                .ForMember(entity => entity.AvailableStatuses, options => options.Ignore());

            // The creator and last editor are shown as full names, not ids. When the user
            // reference is null, the display name becomes an empty string.
            CreateMap<Trailer, TrailerModel>()
              .ForMember(entity => entity.CreatedBy, options => options.MapFrom(x => x.CreatedByUser == null ? "" : x.CreatedByUser.GetFullName()))
              .ForMember(entity => entity.LastUpdatedBy, options => options.MapFrom(x => x.LastUpdatedByUser == null ? "" : x.LastUpdatedByUser.GetFullName()))
              .ForMember(model => model.AvailableStatuses, options => options.Ignore());

            // The reverse trailer map does not skip CreatedBy or LastUpdatedBy. Those members are
            // therefore copied by name whenever the entity has members with those names.
            CreateMap<TrailerModel, Trailer>()
                .ForMember(entity => entity.AvailableStatuses, options => options.Ignore());

            // This map builds the read-only labels for a fuel consumption rate. The optional
            // relations (material group, region, vehicle, customer and last updater) fall back to
            // string.Empty when null. CategoryName is formatted as "Code (Description)"; for
            // example, "N3" and "Heavy" give "N3 (Heavy)". AddedBy, CategoryName and
            // VehicleTypeName read their relations without a null check, so those relations are
            // expected to be loaded.
            CreateMap<FuelConsumptionRate, FuelConsumptionRateModel>()
                .ForMember(model => model.AvailableRegions, options => options.Ignore())
                .ForMember(model => model.AvailableVehicleTypes, options => options.Ignore())
                .ForMember(model => model.AvailableCategories, options => options.Ignore())
                .ForMember(model => model.AvailableVehicles, options => options.Ignore())
                .ForMember(model => model.AvailableCustomers, options => options.Ignore())
                .ForMember(model => model.AvailableMaterialProductGroups, options => options.Ignore())
                .ForMember(model => model.AddedBy, options => options.MapFrom(x => x.AddedByUser.GetFullName()))
                .ForMember(model => model.LastUpdatedBy, options => options.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : string.Empty))
                .ForMember(model => model.MaterialProductGroupName, options => options.MapFrom(x => x.MaterialProductGroup != null ? x.MaterialProductGroup.ProductGroupName : string.Empty))
                .ForMember(model => model.CategoryName, options => options.MapFrom(x => string.Format("{0} ({1})", x.TransportVehicleCategory.CategoryCode, x.TransportVehicleCategory.CategoryDescription)))
                .ForMember(model => model.VehicleTypeName, options => options.MapFrom(x => x.TransportVehicleType.VehicleTypeDescription))
                .ForMember(model => model.RegionName, options => options.MapFrom(x => x.Region != null ? x.Region.Name : string.Empty))
                .ForMember(model => model.TransportVehicleId, options => options.MapFrom(x => x.TransportVehicleId))
                .ForMember(model => model.TransportVehicleCategoryId, options => options.MapFrom(x => x.TransportVehicleCategoryId))
                .ForMember(model => model.TransportVehicleTypeId, options => options.MapFrom(x => x.TransportVehicleTypeId))
                .ForMember(model => model.CreatedOn, options => options.MapFrom(x => x.CreatedOn))
                .ForMember(model => model.UpdatedOn, options => options.MapFrom(x => x.UpdatedOn))
                .ForMember(model => model.VehiclePlateNumber, options => options.MapFrom(x => x.TransportVehicle != null ? x.TransportVehicle.VehiclePlateNumber : string.Empty))
                .ForMember(model => model.CustomerName, options => options.MapFrom(x => x.Customer != null ? x.Customer.CustomerName : string.Empty));



            // The model's VehicleTypeId, CategoryId and VehicleId are renamed onto the entity's
            // foreign key ids. Every navigation object is ignored, so only the ids link the
            // related rows. Status, creation and update times, and both audit users are also
            // ignored, so an existing entity keeps its stored values for them.
            CreateMap<FuelConsumptionRateModel, FuelConsumptionRate>()
                .ForMember(model => model.FuelConsumptionRateStatus, options => options.Ignore())
                .ForMember(model => model.Region, options => options.Ignore())
                .ForMember(model => model.TransportVehicleTypeId, options => options.MapFrom(x => x.VehicleTypeId))
                .ForMember(model => model.TransportVehicleType, options => options.Ignore())
                .ForMember(model => model.TransportVehicleCategoryId, options => options.MapFrom(x => x.CategoryId))
                .ForMember(model => model.TransportVehicleCategory, options => options.Ignore())
                .ForMember(model => model.TransportVehicleId, options => options.MapFrom(x => x.VehicleId))
                .ForMember(model => model.TransportVehicle, options => options.Ignore())
                .ForMember(model => model.CreatedOn, options => options.Ignore())
                .ForMember(model => model.UpdatedOn, options => options.Ignore())
                .ForMember(entity => entity.AddedByUser, options => options.Ignore())
                .ForMember(entity => entity.AddedByUserId, options => options.Ignore())
                .ForMember(entity => entity.LastUpdatedByUser, options => options.Ignore())
                .ForMember(entity => entity.LastUpdatedByUserId, options => options.Ignore())
                .ForMember(model => model.Customer, options => options.Ignore())
                .ForMember(model => model.MaterialProductGroup, options => options.Ignore());
        }
    }
}
