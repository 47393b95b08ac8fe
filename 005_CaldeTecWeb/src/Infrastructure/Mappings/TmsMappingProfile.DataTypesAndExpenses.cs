/*
 * Configures AutoMapper maps between domain entities and web view models for users, companies,
 * company categories and expenses. The constructor first adds a rule that ignores CustomProperties
 * on destinations deriving from BaseAppModel or BaseAppEntityModel. It then adds converters that
 * turn nulls into defaults, and calls helper methods that register the per-entity maps. User maps
 * run in both directions; the other maps shown go from entity to model only.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Expenses;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.UserManagement;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// AutoMapper-to-UI mapping configuration, for the Mappings infrastructure.
    /// </summary>
    public partial class TmsMappingProfile: Profile
    {
        public TmsMappingProfile()
        {
            // Base app models - we don't need to map custom properties.
            this.ForAllMaps((mapConfiguration, map) =>
            {
                // ForAllMaps applies this callback to the maps in this profile, including those
                // added later by the helper methods. CustomProperties is named by string, so the
                // name must match the property on those base model types.
                if (typeof(BaseAppModel).IsAssignableFrom(mapConfiguration.DestinationType))
                    map.ForMember("CustomProperties", options => options.Ignore());
                if (typeof(BaseAppEntityModel).IsAssignableFrom(mapConfiguration.DestinationType))
                    map.ForMember("CustomProperties", options => options.Ignore());
            });

            //data types
            this.CreateMap<int?, int>().ConvertUsing(s => s ?? 0);
            // A null nullable decimal maps to 0, in the same way as the nullable int converter
            // above.
            this.CreateMap<decimal?, decimal>().ConvertUsing(s => s ?? 0);
            // Because it is registered for string to string, this converter affects every string
            // member mapped by this profile. For example, a null CompanyCategory name arrives in
            // the model as an empty string rather than null.
            this.CreateMap<string, string>().ConvertUsing(s => s ?? "");

            // Entity maps are registered only after the ForAllMaps rule and the type converters
            // are in place.
            CreateUserAndUserRolesMap();

            CreateAddressMap();
            CreateCountryAndCurrencyMap();
            CreateCityMap();
            CreateTownMap();
            CreateCompanyAndCompanyCategoryMap();
            CreateExpenseMap();
        }
        
        private void CreateTransportVehicleMap()
        {
            // Each member marked Ignore keeps its default value after mapping. Driver becomes the
            // driver user's full name, or an empty string when DriverUser is null.
            // VehicleTypeDescription is read directly through TransportVehicleType.
            this.CreateMap<TransportVehicle, TransportVehicleModel>()
            .ForMember(dest => dest.CreateAndUpdateUsers, mo => mo.Ignore())
            .ForMember(dest => dest.CreateAndUpdateUserIds, mo => mo.Ignore())
             .ForMember(dest => dest.AvailableCreatedByUsers, mo => mo.Ignore())
             .ForMember(dest => dest.LogTransportVehicleOperation, mo => mo.Ignore())
             .ForMember(dest => dest.VehicleTypeId, mo => mo.Ignore())
            .ForMember(dest => dest.TwoDriversUserIds, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableUsers, mo => mo.Ignore())
            .ForMember(dest => dest.FirstDriver, mo => mo.Ignore())
            .ForMember(dest => dest.FirstDriver, mo => mo.Ignore())
            .ForMember(dest => dest.LastPTSCode, mo => mo.Ignore())
            .ForMember(dest => dest.FirstDriverUserId, mo => mo.Ignore())
            .ForMember(dest => dest.TrailerCreateErrorListing, mo => mo.Ignore())
            .ForMember(dest => dest.SecondDriverUserId, mo => mo.Ignore())
            .ForMember(dest => dest.Authorized, mo =>  mo.Ignore())
            .ForMember(dest => dest.AvailableTransportVehicleOwner, mo => mo.Ignore())
            .ForMember(dest => dest.CurrentAccount, mo => mo.Ignore())
            .ForMember(dest => dest.CurrentAccountId, mo => mo.Ignore())
            .ForMember(dest => dest.ReadOnly, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableVehicleTypes, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableVehicleStatuses, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableTrailerTypes, mo => mo.Ignore())
            .ForMember(dest => dest.SelectedTrailerId, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableOwnTrailers, mo => mo.Ignore())
            .ForMember(dest => dest.LastTransportVehicleExpenses, mo => mo.Ignore())
            .ForMember(dest => dest.Desi, mo => mo.Ignore())
            .ForMember(dest => dest.OwnId, mo => mo.Ignore())
            .ForMember(dest => dest.Driver, mo => mo.MapFrom(x => x.DriverUser != null ? x.DriverUser.GetFullName() : string.Empty))
             .ForMember(dest => dest.VehicleTypeDescription, mo => mo.MapFrom(x => x.TransportVehicleType.VehicleTypeDescription));
        }

        private void CreateExpenseMap()
        {
            // AvailableExpenseTypes is left unset, and the other ExpenseModel members map by
            // matching names.
            this.CreateMap<Expense, ExpenseModel>()
                .ForMember(dest => dest.AvailableExpenseTypes, mo => mo.Ignore());

        }

        /// <summary>
        /// Registers no maps, and neither do the town, country and currency, and address helpers
        /// below.
        /// </summary>
        private void CreateCityMap()
        {
        }

        private void CreateTownMap()
        {
        }

        private void CreateCountryAndCurrencyMap()
        {
        }

        private void CreateCompanyAndCompanyCategoryMap()
        {
            // The id arrays are null when the related collection is null, and the name lists are
            // empty strings in that case. Licenses named A with code X1 and B with code Y2 produce
            // "A (X1), B (Y2)". Role names are joined with ", " in the same way.
            this.CreateMap<CompanyCategory, CompanyCategoryModel>()
                .ForMember(dest => dest.CompanyUserRoleIds, mo => mo.MapFrom(x => x.CompanyCategoryUserRoles != null ? x.CompanyCategoryUserRoles.Select(y => y.UserRoleId).ToArray() : null))
                .ForMember(dest => dest.CompanyUserRoleNames, mo => mo.MapFrom(x => x.CompanyCategoryUserRoles != null ? string.Join(", ", x.CompanyCategoryUserRoles.Select(y => y.UserRole.Name)) : ""))
                .ForMember(dest => dest.CompanyTransportationLicenseIds, mo => mo.MapFrom(x => x.CompanyCategoryTransportationLicenses != null ? x.CompanyCategoryTransportationLicenses.Select(y => y.TransportationLicenseId).ToArray() : null))
                .ForMember(dest => dest.CompanyTransportationLicenseNames, mo => mo.MapFrom(x => x.CompanyCategoryTransportationLicenses != null ? string.Join(", ", x.CompanyCategoryTransportationLicenses.Select(y => string.Format("{0} ({1})", y.TransportationLicense.LicenseName, y.TransportationLicense.LicenseCode))) : ""));

            // Each display name comes from its navigation property and falls back to an empty
            // string when that entity is not loaded or is absent.
            this.CreateMap<CaldeTec.Core.Domain.Companies.Company, CaldeTec.Web.Models.Companies.CompanyModel>()
                .ForMember(dest => dest.CategoryName, mo => mo.MapFrom(x => x.CompanyCategory != null ? x.CompanyCategory.CategoryName : ""))
                .ForMember(dest => dest.CountryName, mo => mo.MapFrom(x => x.Country != null ? x.Country.CountryName : ""))
                .ForMember(dest => dest.CityName, mo => mo.MapFrom(x => x.City != null ? x.City.CityName : ""))
                .ForMember(dest => dest.TownName, mo => mo.MapFrom(x => x.Town != null ? x.Town.TownName : ""));

        }

        private void CreateAddressMap()
        {

        }
        private void CreateUserAndUserRolesMap()
        {
            // The password, role ids and role choices are not copied from the entity, so the model
            // starts with their defaults.
            this.CreateMap<CaldeTec.Core.Domain.Users.User, Models.UserManagement.UserModel>()
                .ForMember(dest => dest.UserPassword, mo => mo.Ignore())
                .ForMember(dest => dest.RoleIds, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableRoles, mo => mo.Ignore());

            // Each id in RoleIds becomes a UserRole, with that id as AppUserId and the model's Id
            // as UserId. For example, RoleIds [3, 5] on user 10 yields two roles: (3, 10) and (5,
            // 10).
            this.CreateMap<Models.UserManagement.UserModel, CaldeTec.Core.Domain.Users.User>()
                .ForMember(dest => dest.UserRoles, mo => mo.MapFrom(x => x.RoleIds.Select(id => new UserRole() { AppUserId = id, UserId = x.Id })));



        }

    }
}
