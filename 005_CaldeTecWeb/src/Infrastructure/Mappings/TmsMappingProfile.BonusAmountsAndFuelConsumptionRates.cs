/*
 * Registers two-way AutoMapper maps between the bonus amount and fuel consumption rate entities
 * and their web models. The maps are added only when these methods run while the profile is being
 * configured. The entity-to-model maps turn loaded navigations into display strings and rename id
 * and date members. The model-to-entity maps ignore audit fields and navigations. As a result,
 * mapping a posted form onto an existing entity copies scalar values and foreign keys but leaves
 * those members as they were.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Services.Payments;
using CaldeTec.Web.Models.Fuel;
using CaldeTec.Web.Models.Payments;
using CaldeTec.Web.Models.UserManagement;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Represents an AutoMapper profile
    /// </summary>
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Registers both directions for bonus amounts. Members not listed in either map are
        /// matched by name.
        /// </summary>
        protected virtual void CreateBonusAmountMaps()
        {
            // BonusDetail is ignored, so the model keeps its default for it. The nested
            // CreatedUser is converted through the ToModel extension for User to UserModel rather
            // than by a name-based member copy.
            CreateMap<BonusAmount, BonusAmountModel>()
                .ForMember(dest => dest.BonusDetail, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUser, mo => mo.MapFrom(x => x.CreatedUser.ToModel<User, UserModel>()));

            
            // IsDeleted, BonusDetail, the creating user, its id and UpdatedOn are ignored, so
            // mapping onto a loaded entity keeps their stored values. CreatedOn is the one
            // timestamp taken from the model.
            CreateMap<BonusAmountModel, BonusAmount>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.BonusDetail, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUser, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.MapFrom(x => x.CreatedOn)); ;
        }

        /// <summary>
        /// Registers both directions for fuel consumption rates. The model uses shorter member
        /// names than the entity, so each renamed id is mapped explicitly in both maps.
        /// </summary>
        protected virtual void CreateFuelConsumptionRateMaps()
        {
            // The Available* collections are ignored and stay at the model's defaults. Each
            // display name is null-guarded, so a navigation that is null yields a null name. The
            // vehicle name joins the plate and model with " | ", so plate 34ABC12 and model Actros
            // give "34ABC12 | Actros". Ids and dates are renamed, for example UpdatedOn becomes
            // RecordUpdateDate. The audit user names come from GetFullName on the loaded users.
            CreateMap<FuelConsumptionRate, FuelConsumptionRateModel>()
                .ForMember(dest => dest.AvailableRegions, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableVehicles, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableVehicleTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCategories, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCustomers, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableMaterialProductGroups, mo => mo.Ignore())
                .ForMember(dest => dest.RegionName, mo => mo.MapFrom(x => x.Region != null ? x.Region.Name : null))
                .ForMember(dest => dest.VehicleTypeName, mo => mo.MapFrom(x => x.TransportVehicleType != null ? x.TransportVehicleType.VehicleTypeDescription : null))
                .ForMember(dest => dest.VehicleName, mo => mo.MapFrom(x => x.TransportVehicle != null ? (x.TransportVehicle.VehiclePlateNumber + " | " + x.TransportVehicle.VehicleModelName) : null))
                .ForMember(dest => dest.MaterialProductGroupName, mo => mo.MapFrom(x => x.MaterialProductGroup != null ? x.MaterialProductGroup.ProductGroupName : null))
                .ForMember(dest => dest.CategoryName, mo => mo.MapFrom(x => x.TransportVehicleCategory != null ? x.TransportVehicleCategory.CategoryDescription : null))
                .ForMember(dest => dest.VehicleId, mo => mo.MapFrom(x => x.TransportVehicleId))
                .ForMember(dest => dest.CategoryId, mo => mo.MapFrom(x => x.TransportVehicleCategoryId))
                .ForMember(dest => dest.CustomerName, mo => mo.MapFrom(x => x.Customer != null ? x.Customer.CustomerName : null))
                .ForMember(dest => dest.VehicleTypeId, mo => mo.MapFrom(x => x.TransportVehicleTypeId))
                .ForMember(dest => dest.RecordAddedDate, mo => mo.MapFrom(x => x.CreatedOn))
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.MapFrom(x => x.UpdatedOn))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser != null ? x.AddedByUser.GetFullName() : null))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : null))

                ;

            // Form-to-entity map for fuel rates. Audit users, audit dates, IsDeleted and every
            // navigation are left untouched on the entity. The category, type and vehicle ids come
            // from CategoryId, VehicleTypeId and VehicleId, the names the entity-to-form map fills.
            // RegionId and CustomerId map by name.
            CreateMap<FuelConsumptionRateModel, FuelConsumptionRate>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())

                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.Customer, mo => mo.Ignore())
                .ForMember(dest => dest.MaterialProductGroup, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleCategory, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleCategoryId, mo => mo.MapFrom(x => x.CategoryId))
                .ForMember(dest => dest.TransportVehicleType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleTypeId, mo => mo.MapFrom(x => x.VehicleTypeId))
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicle, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleId, mo => mo.MapFrom(x => x.VehicleId))
                .ForMember(dest => dest.Region, mo => mo.Ignore());
        }
    }
}
