/*
 * Registers AutoMapper maps that turn bonus station and customer rate card entities into their web
 * view models, flattening related entities into display strings. The constructor builds both maps
 * when the profile is created, and AutoMapper applies them to later mapping calls for these type
 * pairs. Each map ends with ForAllOtherMembers(Ignore), so a model member with no MapFrom rule
 * keeps its default value. This includes members whose names match the entity, so keys and plain
 * fields are not copied by these maps.
 */
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Services.Security;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Web.Models.Materials;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.Users;
using CaldeTec.Web.Models.Payments;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Core.Domain.Materials;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// A new model member is filled only if a MapFrom rule for it is added before the
        /// ForAllOtherMembers call. Otherwise that call ignores the member.
        /// </summary>
        public TmsMappingProfile()
        {
            // Every rule here checks its navigation for null and falls back to an empty string.
            // For example, a bonus station with no unloading destination gets
            // UnLoadingTransportDestinationName "". The category text joins code and description,
            // so code "T1" with description "Truck" gives "T1 (Truck)". Creator and updater names
            // come from GetFullName on the linked users.
            CreateMap<BonusStation, BonusStationModel>()
               .ForMember(mo => mo.TransporterName, mO => mO.MapFrom(x => x.Transporter != null ? x.Transporter.Company.CompanyName : ""))
               .ForMember(mo => mo.DestinationName, mO => mO.MapFrom(x => x.TransportDestination != null ? x.TransportDestination.DestinationName : ""))
               .ForMember(mo => mo.TransportVehicleCategoryCodeAndInfo, mO => mO.MapFrom(x => x.TransportVehicleCategory != null ? string.Format("{0} ({1})", x.TransportVehicleCategory.CategoryCode, x.TransportVehicleCategory.CategoryDescription) : ""))
               .ForMember(mo => mo.UnLoadingTransportDestinationName, mO => mO.MapFrom(x => x.UnLoadingTransportDestination != null ? x.UnLoadingTransportDestination.DestinationName : ""))
               .ForMember(mo => mo.MaterialGroupName, mO => mO.MapFrom(x => x.MaterialGroup != null ? x.MaterialGroup.MaterialGroupDescription : ""))
               .ForMember(mo => mo.ProductGroupName, mO => mO.MapFrom(x => x.MaterialProductGroup != null ? x.MaterialProductGroup.ProductGroupName : ""))
                .ForMember(mo => mo.TransferTypeName, mO => mO.MapFrom(x => x.TransferType != null ? x.TransferType.TransferTypeName : ""))
                .ForMember(mo => mo.CreatedUserName, mO => mO.MapFrom(x => x.CreatedUser != null ? x.CreatedUser.GetFullName() : ""))
                .ForMember(mo => mo.LastUpdatedByUserName, mO => mO.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : "")).ForAllOtherMembers(x => x.Ignore());



            // Of these rules, only ParentTransportDestinationName has an explicit null check with
            // an empty-string fallback. The company, category, destination, city, town, country,
            // currency and customer rules read through their navigations with no such check. The
            // members marked Ignore, such as the VAT, status, user-name and list members, stay at
            // their defaults, as do all unlisted members. They have to be filled by other code if
            // a view needs them.
            CreateMap<CustomerRateCard, CustomerRateCardModel>()
                .ForMember(mo => mo.TransporterCompanyName, mO => mO.Ignore())
                .ForMember(mo => mo.CustomerCompanyName, mO => mO.MapFrom(x => x.Company.CompanyName))
                .ForMember(mo => mo.TransportVehicleCategoryCodeAndInfo, mO => mO.MapFrom(x => string.Format("{0} ({1})", x.TransportVehicleCategory.CategoryCode, x.TransportVehicleCategory.CategoryDescription)))
                .ForMember(mo => mo.TransportDestinationName, mO => mO.MapFrom(x => x.TransportDestination.DestinationName))
                .ForMember(mo => mo.ParentTransportDestinationName, mO => mO.MapFrom(x => x.ParentTransportDestination != null ? x.ParentTransportDestination.DestinationName : ""))
                .ForMember(mo => mo.CityName, mO => mO.MapFrom(x => x.City.CityName))
                .ForMember(mo => mo.TownName, mO => mO.MapFrom(x => x.Town.TownName))
                .ForMember(mo => mo.CountryName, mO => mO.MapFrom(x => x.Country.CountryName))
                .ForMember(mo => mo.BaseCurrencyCode, mO => mO.MapFrom(x => x.Currency.CurrencyCode))
                .ForMember(mo => mo.TransportOperatorName, mO => mO.MapFrom(x => x.Customer.CustomerName))
                .ForMember(mo => mo.VatCodeStatusName, mO => mO.Ignore())
                .ForMember(mo => mo.VatCodeName, mO => mO.Ignore())
                .ForMember(mo => mo.LastUpdatedUserName, mO => mO.Ignore())
                .ForMember(mo => mo.ApprovedByUserName, mO => mO.Ignore())
                .ForMember(mo => mo.StatusChangedByUserName, mO => mO.Ignore())
                .ForMember(mo => mo.StatusName, mO => mO.Ignore())
                .ForMember(mo => mo.FuelCurrencyCode, mO => mO.Ignore())
                .ForMember(mo => mo.TransportationTypes, mO => mO.Ignore())
                .ForMember(mo => mo.TransferTypes, mO => mO.Ignore())
                .ForMember(mo => mo.VatCodes, mO => mO.Ignore())
                .ForMember(mo => mo.CustomerRateCardHistories, mO => mO.Ignore())
                .ForAllOtherMembers(x => x.Ignore());
        }
    }
}
