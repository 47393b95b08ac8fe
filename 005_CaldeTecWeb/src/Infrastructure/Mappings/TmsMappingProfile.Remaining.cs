/*
 * Converts between the persistence entities and the web models for current accounts and their
 * statuses, customer rate cards, transport requests, toll types, UETDS load types and UETDS
 * notification statuses. Each Create...Maps method registers one map for reading, which flattens
 * related records into display strings, and one for saving, which leaves navigations and audit or
 * delete fields as they are so that mapping a posted model onto a loaded entity keeps them. The
 * current account maps differ from the rest: they call the city and town service while each object
 * is mapped, through the static CityTownService property, so every mapped account runs its own
 * lookups. Rate cards and transport requests finish with mapping actions that run after all their
 * member maps.
 */
using System.Linq;
using AutoMapper;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Accounting;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.UETDS;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Current account (cari) maps. The model's gender id is the id of the stored gender name;
        /// the controller sets the name, the status on create, and the audit fields, so the
        /// reverse map leaves them, the balance and the navigations untouched. The entity keeps the
        /// names of its cities and towns, the form their ids (City1Code, Town1Code ...); a model with
        /// no id keeps the name it carries.
        /// </summary>
        protected virtual void CreateCurrentAccountMaps()
        {
            // City and town ids are looked up by name while the account is mapped, so one account
            // costs up to six service queries, because each TownIdOf call also runs CityIdOf for
            // its city. A town is searched only inside the city named beside it, so if City1Name
            // is null, unknown or misspelt, Town1Code is searched with a null city id. GenderId is
            // the first gender type whose Name equals the stored Gender exactly; a stored name
            // matching none gives null rather than 0.
            CreateMap<CurrentAccount, CurrentAccountModel>()
                .ForMember(dest => dest.City1Code, mo => mo.MapFrom((src, dest) => CityIdOf(src.City1Name)))
                .ForMember(dest => dest.Town1Code, mo => mo.MapFrom((src, dest) => TownIdOf(src.Town1Name, src.City1Name)))
                .ForMember(dest => dest.City2Code, mo => mo.MapFrom((src, dest) => CityIdOf(src.City2Name)))
                .ForMember(dest => dest.Town2Code, mo => mo.MapFrom((src, dest) => TownIdOf(src.Town2Name, src.City2Name)))
                .ForMember(dest => dest.GenderId, mo => mo.MapFrom((src, dest) => CurrentAccountGenderType.ALL.Where(x => x.Name == src.Gender).Select(x => (int?)x.Id).FirstOrDefault()))
                .ForMember(dest => dest.CreatedUserFullName, mo => mo.MapFrom(x => x.CreatedUser != null ? x.CreatedUser.GetFullName() : string.Empty))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : string.Empty));

            // Each name is taken from the service when the form posts an id and from the model's
            // own name when it does not. Example: City1Code 12 gives GetCityById(12)?.CityName,
            // which becomes null if no city has id 12; City1Code null with City1Name "Central"
            // keeps "Central". The ignored members are never written, so a loaded entity keeps its
            // stored values and a new one keeps their defaults.
            CreateMap<CurrentAccountModel, CurrentAccount>()
                .ForMember(dest => dest.City1Name, mo => mo.MapFrom((src, dest) => src.City1Code.HasValue ? CityTownService.GetCityById(src.City1Code.Value)?.CityName : src.City1Name))
                .ForMember(dest => dest.Town1Name, mo => mo.MapFrom((src, dest) => src.Town1Code.HasValue ? CityTownService.GetTownById(src.Town1Code.Value)?.TownName : src.Town1Name))
                .ForMember(dest => dest.City2Name, mo => mo.MapFrom((src, dest) => src.City2Code.HasValue ? CityTownService.GetCityById(src.City2Code.Value)?.CityName : src.City2Name))
                .ForMember(dest => dest.Town2Name, mo => mo.MapFrom((src, dest) => src.Town2Code.HasValue ? CityTownService.GetTownById(src.Town2Code.Value)?.TownName : src.Town2Name))
                .ForMember(dest => dest.Gender, mo => mo.Ignore())
                .ForMember(dest => dest.TotalAmount, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.Status, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.CurrentAccountBankAccounts, mo => mo.Ignore())
                .ForMember(dest => dest.CurrentAccountTransportVehicles, mo => mo.Ignore());
        }

        /// <summary>
        /// The service is resolved from the engine container on every access and is never cached.
        /// It is static so the static lookup helpers and the map lambdas can use it, and those
        /// lambdas call it when an object is mapped, not when the profile is built.
        /// </summary>
        private static ICityTownService CityTownService => EngineContext.Current.Resolve<ICityTownService>();

        /// <summary>
        /// The id of the city of this name (null for none)
        /// </summary>
        private static int? CityIdOf(string cityName) =>
            cityName == null ? null : CityTownService.GetAllCities(cityName: cityName).FirstOrDefault(x => x.CityName == cityName)?.Id;

        /// <summary>
        /// The id of the town of this name in the city of that name (null for none)
        /// </summary>
        private static int? TownIdOf(string townName, string cityName) =>
            townName == null ? null : CityTownService.GetAllTowns(CityIdOf(cityName), townName).FirstOrDefault(x => x.TownName == townName)?.Id;

        /// <summary>
        /// Current account status maps, by name; the creating user is not mapped.
        /// </summary>
        protected virtual void CreateCurrentAccountStatusMaps()
        {
            // CreatedUser is left at its default on the model, so any view that shows it needs
            // another source.
            CreateMap<CurrentAccountStatus, CurrentAccountStatusModel>()
                .ForMember(dest => dest.CreatedUser, mo => mo.Ignore());

            // There are no ignores here, so every entity member whose name matches a readable
            // model member is overwritten on save.
            CreateMap<CurrentAccountStatusModel, CurrentAccountStatus>();
        }

        /// <summary>
        /// Customer rate card (tariff) maps. Display names come from the related records, the
        /// category as "code (description)"; CustomerRateCardModelMappingAction adds the km range
        /// and validity texts. The reverse map keeps navigations and audit fields, which the
        /// controller sets.
        /// </summary>
        protected virtual void CreateCustomerRateCardMaps()
        {
            // Customer, TransferType, PriceType, Currency and CreatedByUser are read with no null
            // check, so a rate card is expected to have them loaded; every other related record
            // falls back to "". The category is shown as code and description: code "A" with
            // description "Small" gives "A (Small)". KmRangeInfo and ValidityDateRange are skipped
            // here because the after-map action runs once all other members are mapped and fills
            // them.
            CreateMap<CustomerRateCard, CustomerRateCardModel>()
                .ForMember(dest => dest.CustomerName, mo => mo.MapFrom(x => x.Customer.CustomerName))
                .ForMember(dest => dest.TransferTypeName, mo => mo.MapFrom(x => x.TransferType.TransferTypeName))
                .ForMember(dest => dest.TransportDestinationName, mo => mo.MapFrom(x => x.TransportDestination != null ? x.TransportDestination.DestinationName : ""))
                .ForMember(dest => dest.ParentTransportDestinationName, mo => mo.MapFrom(x => x.ParentTransportDestination != null ? x.ParentTransportDestination.DestinationName : ""))
                .ForMember(dest => dest.MaterialName, mo => mo.MapFrom(x => x.Material != null ? x.Material.MaterialDescription : ""))
                .ForMember(dest => dest.MaterialGroupName, mo => mo.MapFrom(x => x.MaterialGroup != null ? x.MaterialGroup.MaterialGroupDescription : ""))
                .ForMember(dest => dest.MaterialProductGroupName, mo => mo.MapFrom(x => x.MaterialProductGroup != null ? x.MaterialProductGroup.ProductGroupName : ""))
                .ForMember(dest => dest.TransportVehicleTypeName, mo => mo.MapFrom(x => x.TransportVehicleType != null ? x.TransportVehicleType.VehicleTypeDescription : ""))
                .ForMember(dest => dest.TransportVehicleCategoryName, mo => mo.MapFrom(x => x.TransportVehicleCategory != null ? string.Format("{0} ({1})", x.TransportVehicleCategory.CategoryCode, x.TransportVehicleCategory.CategoryDescription) : ""))
                .ForMember(dest => dest.PriceTypeName, mo => mo.MapFrom(x => x.PriceType.PriceTypeName))
                .ForMember(dest => dest.CurrencyName, mo => mo.MapFrom(x => x.Currency.CurrencyCode))
                .ForMember(dest => dest.CompanyName, mo => mo.MapFrom(x => x.Company != null ? x.Company.CompanyName : ""))
                .ForMember(dest => dest.CountryName, mo => mo.MapFrom(x => x.Country != null ? x.Country.CountryName : ""))
                .ForMember(dest => dest.CityName, mo => mo.MapFrom(x => x.City != null ? x.City.CityName : ""))
                .ForMember(dest => dest.TownName, mo => mo.MapFrom(x => x.Town != null ? x.Town.TownName : ""))
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : ""))
                .ForMember(dest => dest.KmRangeInfo, mo => mo.Ignore())
                .ForMember(dest => dest.ValidityDateRange, mo => mo.Ignore())
                .AfterMap<CustomerRateCardModelMappingAction>();

            // Every navigation is ignored, so a loaded entity keeps its related objects and a new
            // one keeps nulls. Scalar members with matching names, such as the ids the form posts,
            // still overwrite the entity.
            CreateMap<CustomerRateCardModel, CustomerRateCard>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.Country, mo => mo.Ignore())
                .ForMember(dest => dest.City, mo => mo.Ignore())
                .ForMember(dest => dest.Town, mo => mo.Ignore())
                .ForMember(dest => dest.Company, mo => mo.Ignore())
                .ForMember(dest => dest.PriceType, mo => mo.Ignore())
                .ForMember(dest => dest.Material, mo => mo.Ignore())
                .ForMember(dest => dest.MaterialGroup, mo => mo.Ignore())
                .ForMember(dest => dest.MaterialProductGroup, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleCategory, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportDestination, mo => mo.Ignore())
                .ForMember(dest => dest.ParentTransportDestination, mo => mo.Ignore())
                .ForMember(dest => dest.TransferType, mo => mo.Ignore())
                .ForMember(dest => dest.Customer, mo => mo.Ignore())
                .ForMember(dest => dest.Currency, mo => mo.Ignore());
        }

        /// <summary>
        /// Transport request maps. Names come from the related records; the enum names and the
        /// licence ids are filled by TransportRequestModelMappingAction, and the selected licence
        /// ids go back through TransportRequestMappingAction. The reverse map keeps navigations,
        /// the delete fields, and the status unless the form posts one.
        /// </summary>
        protected virtual void CreateTransportRequestMaps()
        {
            // Company, User and TransportRequestStatus are read with no null check, so a request
            // is expected to have them loaded. Destinations are filtered before mapping, so a
            // soft-deleted destination never reaches the model. The after-map action runs last and
            // can use every member mapped above.
            CreateMap<TransportRequest, TransportRequestModel>()
                .ForMember(dest => dest.CompanyName, mo => mo.MapFrom(x => x.Company.CompanyName))
                .ForMember(dest => dest.UserFullName, mo => mo.MapFrom(x => x.User.GetFullName()))
                .ForMember(dest => dest.UserPhone, mo => mo.MapFrom(x => x.User.MobilePhone))
                .ForMember(dest => dest.TransportVehicleTypeName, mo => mo.MapFrom(x => x.TransportVehicleType != null ? x.TransportVehicleType.VehicleTypeDescription : ""))
                .ForMember(dest => dest.TransportVehicleBoxTypeName, mo => mo.MapFrom(x => x.TransportVehicleBoxType != null ? x.TransportVehicleBoxType.BoxType : ""))
                .ForMember(dest => dest.TransportRequestStatusName, mo => mo.MapFrom(x => x.TransportRequestStatus.StatusDescription))
                .ForMember(dest => dest.DeletedByUserFullName, mo => mo.MapFrom(x => x.DeletedByUser != null ? x.DeletedByUser.GetFullName() : string.Empty))
                .ForMember(dest => dest.TransportRequestDestinationsModels, mo => mo.MapFrom(x => x.TransportRequestDestinations.Where(d => !d.IsDeleted)))
                .AfterMap<TransportRequestModelMappingAction>();

            // The status id is written only when the model has one. Example: a loaded request with
            // status 3 and a posted null stays at 3, while a posted 5 sets 5. All child
            // collections are ignored, so their rows are neither replaced nor cleared; the
            // after-map action runs once the member maps have finished.
            CreateMap<TransportRequestModel, TransportRequest>()
                .ForMember(dest => dest.TransportRequestStatusId, mo => mo.Condition(src => src.TransportRequestStatusId.HasValue))
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.DeletedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
                .ForMember(dest => dest.Company, mo => mo.Ignore())
                .ForMember(dest => dest.User, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleBoxType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestStatus, mo => mo.Ignore())
                .ForMember(dest => dest.DeletedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.TargetingCategory, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestBiddings, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestInvitees, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestFiles, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestFaqs, mo => mo.Ignore())
                .AfterMap<TransportRequestMappingAction>();
        }

        /// <summary>
        /// Toll type maps; the users are mapped to user models for display, and the reverse map
        /// keeps the audit fields.
        /// </summary>
        protected virtual void CreateTransportVehicleTollTypeMaps()
        {
            // The model's CreatedUser is built from the entity's CreatedByUser, which needs a map
            // from the user entity to the user model in the same configuration. Every other member
            // is mapped by name.
            CreateMap<TransportVehicleTollType, TransportVehicleTollTypeModel>()
                .ForMember(dest => dest.CreatedUser, mo => mo.MapFrom(x => x.CreatedByUser));

            // Only creation data, the delete flag and the two user navigations are kept. Members
            // left off this list, such as the last-updated id, are written whenever the model has
            // a member with a matching name.
            CreateMap<TransportVehicleTollTypeModel, TransportVehicleTollType>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        /// <summary>
        /// UETDS load type maps, by name; the reverse map keeps the audit fields and users.
        /// </summary>
        protected virtual void CreateUETDSLoadTypeMaps()
        {
            // Every member is mapped by matching name, with no lookups and no ignores.
            CreateMap<UETDSLoadType, UETDSLoadTypeModel>();

            // The same rules apply here as in the toll type reverse map: creation data, the delete
            // flag and the user navigations keep their stored values.
            CreateMap<UETDSLoadTypeModel, UETDSLoadType>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        /// <summary>
        /// UETDS notification status maps; the user names are flattened for display, and the
        /// reverse map keeps the users.
        /// </summary>
        protected virtual void CreateUETDSTransportNotificationStatusMaps()
        {
            // Missing users give an empty string, so lists can show a row whose creating or
            // updating user is not loaded.
            CreateMap<UETDSTransportNotificationStatus, UETDSTransportNotificationStatusModel>()
                .ForMember(dest => dest.CreatedUserFullName, mo => mo.MapFrom(x => x.CreatedByUser != null ? x.CreatedByUser.GetFullName() : string.Empty))
                .ForMember(dest => dest.LastUpdatedUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : string.Empty));

            // Only the user navigations are kept. The user ids, the dates and the delete flag,
            // when the entity has them, are written from the model by name.
            CreateMap<UETDSTransportNotificationStatusModel, UETDSTransportNotificationStatus>()
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
    }
}
