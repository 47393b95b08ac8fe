/*
 * Configures how AutoMapper turns a User entity into the UserModel used by the user management
 * views. CreateUserMaps registers the map, and the private static helpers below each configure one
 * destination member. Lookup lists, name lists and other view-only members are ignored here.
 * Related names, ids and formatted dates are read from the entity. A UserModelMappingAction runs
 * after all members are mapped.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Data;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Common;
using System.Web;
using CaldeTec.Web.Models.UserManagement;
using System.Web.Mvc;
using AutoMapper;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Virtual, so a derived profile can override it and replace this map. It must run while
        /// the profile is being configured, before AutoMapper builds its mapping plan.
        /// </summary>
        protected virtual void CreateUserMaps()
        {
            // Each ignored member is left at the value UserModel gives it on construction. The
            // other members are either mapped by name or configured below. Each date gets two
            // strings: "G" for display, which follows the current culture, and "s" for the
            // relative-time form, which is the sortable, culture-invariant yyyy-MM-ddTHH:mm:ss
            // pattern. The nullable LastLoginDate and RecordUpdateDate become an empty string when
            // they have no value, so the view never gets a formatted default date.
            // AfterMap<UserModelMappingAction> makes AutoMapper create that action type and run it
            // after all the member mappings.
            CreateMap<User, UserModel>()
                .ForMember(dest => dest.AvailableCities, mo => { mo.Ignore(); })
                .ForMember(dest => dest.AvailableCompanyUserRoleModels, mo => { mo.Ignore(); })
                .ForMember(dest => dest.AvailableCountries, mo => { mo.Ignore(); })
                .ForMember(dest => dest.AvailableDestinations, mo => { mo.Ignore(); })
                .ForMember(dest => dest.AvailableWareHouses, mo => { mo.Ignore(); })
                .ForMember(dest => dest.AvailableTowns, mo => { mo.Ignore(); })
                .ForMember(dest => dest.AvailableUserRoles, mo => { mo.Ignore(); })
                .ForMember(dest => dest.AvailableUserStatuses, mo => { mo.Ignore(); })
                .ForMember(dest => dest.AvailableCompanies, mo => { mo.Ignore(); })
                .ForMember(dest => dest.AuthorizedTransportDestinationNames, mo => { mo.Ignore(); })
                .ForMember(dest => dest.UserResponsableWarehouseNames, mo => { mo.Ignore(); })
                .ForMember(dest => dest.LastVisitedPage, mo => { mo.Ignore(); })
                .ForMember(dest => dest.ProfilePictureUrl, mo => { mo.Ignore(); })
                .ForMember(dest => dest.UserCompanyCurrentCredits, mo => { mo.Ignore(); })
                .ForMember(dest => dest.UserRoleNames, mo => { mo.Ignore(); })
                .ForMember(dest => dest.DriverUserModel, mo => { mo.Ignore(); })
                .ForMember(dest => dest.AddedByUserName, mo => { mo.MapFrom(x => x.AddedByUser.GetFullName()); })
                .ForMember(dest => dest.AuthorizedTransportDestinationIds, MapUserModelAuthorizedTransportDestinationIds)
                .ForMember(dest => dest.UserResponsableWarehouseIds, MapUserModelUserResponsableWarehouseIds)
                .ForMember(dest => dest.TownName, MapUserModelTownName)
                .ForMember(dest => dest.CityName, MapUserModelCityName)
                .ForMember(dest => dest.CountryName, MapUserModelCountryName)
                .ForMember(dest => dest.CompanyName, MapUserModelCompanyName)
                .ForMember(dest => dest.FullName, mo => { mo.MapFrom(x => x.GetFullName()); })
                .ForMember(dest => dest.LastActivityDateFormatted, mo => { mo.MapFrom(x => x.LastActivityDate.ToString("G")); })
                .ForMember(dest => dest.LastActivityDateRelativeFormat, mo => { mo.MapFrom(x => x.LastActivityDate.ToString("s")); })
                .ForMember(dest => dest.LastLoginDateFormatted, mo => { mo.MapFrom(x => x.LastLoginDate.HasValue ? x.LastLoginDate.Value.ToString("G") : string.Empty); })
                .ForMember(dest => dest.LastLoginDateRelativeFormat, mo => { mo.MapFrom(x => x.LastLoginDate.HasValue ? x.LastLoginDate.Value.ToString("s") : string.Empty); })
                .ForMember(dest => dest.RecordUpdateDateFormatted, mo => { mo.MapFrom(x => x.RecordUpdateDate.HasValue ? x.RecordUpdateDate.Value.ToString("G") : string.Empty); })
                .ForMember(dest => dest.RecordUpdateDateRelativeFormat, mo => { mo.MapFrom(x => x.RecordUpdateDate.HasValue ? x.RecordUpdateDate.Value.ToString("s") : string.Empty); })
                .ForMember(dest => dest.SelectedUserRoleIds, MapUserModelSelectedUserRoleIds)
                .ForMember(dest => dest.UserAddedDateFormatted, mo => { mo.MapFrom(x => x.UserAddedDate.ToString("G")); })
                .ForMember(dest => dest.UserAddedDateRelativeFormat, mo => { mo.MapFrom(x => x.UserAddedDate.ToString("s")); })
                .AfterMap<UserModelMappingAction>();

        }

        #region User model member configurations

        /// <summary>
        /// Ids of the transport destinations the user is authorized for.
        /// </summary>
        private static void MapUserModelAuthorizedTransportDestinationIds(IMemberConfigurationExpression<User, UserModel, int[]> mo)
        {
            // The ids keep the order in which the collection enumerates. An empty collection gives
            // an empty array rather than null. For example, destinations with ids 4 and 9 give [4,
            // 9].
            mo.MapFrom(x => x.AuthorizedTransportDestinations.Select(y => y.Id).ToArray());
        }

        /// <summary>
        /// Ids of the warehouses the user is responsible for.
        /// </summary>
        private static void MapUserModelUserResponsableWarehouseIds(IMemberConfigurationExpression<User, UserModel, int[]> mo)
        {
            // Same projection as the destination ids: a user responsible for warehouses 2 and 5
            // gets [2, 5]. A user with no warehouses gets an empty array.
            mo.MapFrom(x => x.UserResponsableWarehouses.Select(y => y.Id).ToArray());
        }

        /// <summary>
        /// Town name, or an empty string when the user has no town.
        /// </summary>
        private static void MapUserModelTownName(IMemberConfigurationExpression<User, UserModel, string> mo)
        {
            // The explicit null check turns a missing Town into an empty string. If a Town exists
            // but its TownName is null, the result is still null.
            mo.MapFrom(x => x.Town != null ? x.Town.TownName : string.Empty);
        }

        /// <summary>
        /// City name, or an empty string when the user has no city.
        /// </summary>
        private static void MapUserModelCityName(IMemberConfigurationExpression<User, UserModel, string> mo)
        {
            // Same pattern as the town name: a user with no City gets an empty string, so the view
            // can show a blank value.
            mo.MapFrom(x => x.City != null ? x.City.CityName : string.Empty);
        }

        /// <summary>
        /// Country name, or an empty string when the user has no country.
        /// </summary>
        private static void MapUserModelCountryName(IMemberConfigurationExpression<User, UserModel, string> mo)
        {
            // A user with no Country maps to an empty string instead of failing on the navigation
            // property.
            mo.MapFrom(x => x.Country != null ? x.Country.CountryName : string.Empty);
        }

        /// <summary>
        /// Company name, or an empty string when the user belongs to no company.
        /// </summary>
        private static void MapUserModelCompanyName(IMemberConfigurationExpression<User, UserModel, string> mo)
        {
            // Same null guard for the company: a user who belongs to no company gets an empty
            // CompanyName.
            mo.MapFrom(x => x.Company != null ? x.Company.CompanyName : string.Empty);
        }

        /// <summary>
        /// Ids of the user's roles, which the role selector binds.
        /// </summary>
        private static void MapUserModelSelectedUserRoleIds(IMemberConfigurationExpression<User, UserModel, int[]> mo)
        {
            // The selected ids come from the user's own roles. A user holding roles 1 and 3 gets
            // [1, 3], and a user with no roles gets an empty array. AvailableUserRoles is ignored
            // above, so the list of roles to choose from is not filled by this map.
            mo.MapFrom(x => x.UserRoles.Select(y => y.Id).ToArray());
        }

        #endregion
    }
}
