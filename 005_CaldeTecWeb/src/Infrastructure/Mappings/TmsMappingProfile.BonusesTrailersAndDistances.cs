/*
 * Maps domain entities to their web models for current account transactions, destination
 * distances, bonuses, trailer types and trailers, and maps bonus detail models back to entities.
 * All maps are registered in the constructor, so they exist once AutoMapper loads this profile.
 * Related entities are mostly flattened into display strings, and nested items are converted
 * through ToModel. Bonus maps keep only details whose IsDeleted is false and format UpdatedOn as
 * day.month.year, or leave it null when unset.
 */
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Accounting;
using CaldeTec.Web.Models.Payments;
using CaldeTec.Web.Models.TrailerTypes;
using CaldeTec.Web.Models.Trailers;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.UserManagement;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TmsMappingProfile : AutoMapper.Profile
    {
        public TmsMappingProfile()
        {
            // When no TransportOrder is linked, an empty TransportOrderModel is assigned, so this
            // map never leaves the model's TransportOrder null.
            CreateMap<CurrentAccountTransaction, CurrentAccountTransactionModel>()
                .ForMember(dest => dest.TransportOrder, vars => vars.MapFrom(x => x.TransportOrder != null ? x.TransportOrder.ToModel<TransportOrder, TransportOrderModel>() : new TransportOrderModel()));

            // The last updater is shown by full name, or as an empty string when no user is
            // recorded.
            CreateMap<TransportDestinationDistance, TransportDestinationDistanceModel>().ForMember(m => m.LastUpdatedByUserName, a => a.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : ""));
            // Providers use the same full-name rule as distances.
            CreateMap<TransportDestinationDistanceProvider, TransportDestinationDistanceProviderModel>().ForMember(m => m.LastUpdatedByUserName, a => a.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : ""));

            // Bonus Mapping
            CreateMap<Bonus, BonusModel>()
                .ForMember(x => x.BonusDetails, w => w.MapFrom(x => x.BonusDetails.Where(b => !b.IsDeleted).Select(b => b.ToModel<BonusDetail, BonusDetailModel>())))
                .ForMember(x => x.UpdatedOn, w => w.MapFrom(x => x.UpdatedOn.HasValue ? x.UpdatedOn.Value.ToString("dd.MM.yyyy") : null));
            // Related entities are flattened to names and descriptions. The category text joins
            // the code with its description in brackets, so code "A" and description "Truck" give
            // "A (Truck)". The select lists are ignored and must be filled by the caller. The
            // parent Bonus is ignored, so mapping a detail does not lead back into its bonus.
            CreateMap<BonusDetail, BonusDetailModel>()
                .ForMember(x => x.BonusAmounts, w => w.MapFrom(x => x.BonusAmounts.Select(a => a.ToModel<BonusAmount, BonusAmountModel>())))
                .ForMember(x => x.CreatedOn, w => w.Ignore())
                .ForMember(x => x.CreatedByUserName, w => w.MapFrom(x => x.CreatedUser.GetFullName()))
                .ForMember(x => x.CreatedUser, w => w.MapFrom(x => x.CreatedUser.ToModel<User, UserModel>()))
                .ForMember(x => x.TransportVehicleTypeDescription, w => w.MapFrom(x => x.TransportVehicleType.VehicleTypeDescription))
                .ForMember(x => x.TransportVehicleCategoryDescription, w => w.MapFrom(x => string.Format("{0} ({1})", x.TransportVehicleCategory.CategoryCode, x.TransportVehicleCategory.CategoryDescription)))
                .ForMember(x => x.TransportVehicleType, w => w.MapFrom(x => x.TransportVehicleType.ToModel<TransportVehicleType, TransportVehicleTypeModel>()))
                .ForMember(x => x.BonusTypeName, w => w.MapFrom(x => x.BonusType.Name))
                .ForMember(x => x.BonusType, w => w.MapFrom(x => x.BonusType.ToModel<BonusType, BonusTypeModel>()))
                .ForMember(x => x.DepartureCountrySelectList, w => w.Ignore())
                .ForMember(x => x.DepartureCitySelectList, w => w.Ignore())
                .ForMember(x => x.Bonus, w => w.Ignore());
            // In the model-to-entity direction, the ignored members keep whatever value the
            // destination entity already holds. That covers identity, audit fields, the deletion
            // flag and navigation objects, so a posted form cannot overwrite them. A newly created
            // entity keeps its defaults for those members.
            CreateMap<BonusDetailModel, BonusDetail>().ForMember(x => x.CreatedOn, w => w.Ignore())
            .ForMember(x => x.CreatedByUserId, w => w.Ignore())
            .ForMember(x => x.CreatedUser, w => w.Ignore())
            .ForMember(x => x.Bonus, w => w.Ignore())
            .ForMember(x => x.Id, w => w.Ignore())
            .ForMember(x => x.IsDeleted, w => w.Ignore())
            .ForMember(x => x.BonusAmounts, w => w.Ignore())
            .ForMember(x => x.BonusType, w => w.Ignore())
            .ForMember(x => x.TransportVehicleType, w => w.Ignore());


            // TrailerType Mapping
            CreateMap<TrailerType, TrailerTypeModel>()
.ForMember(m => m.LastUpdatedByUserName, a => a.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : ""));

            // Trailer Mapping
            CreateMap<Trailer, TrailerModel>()
                .ForMember(m => m.BrandName, a => a.MapFrom(x => x.Brand != null ? x.Brand.BrandName : ""))
                .ForMember(m => m.TrailerTypeName, a => a.MapFrom(x => x.TrailerType != null ? x.TrailerType.TrailerTypeName : ""));
        }
    }
}
