/*
 * Fills view models for user screens: personal info, registration, the management user list and
 * row, the full user edit form, and role permission matrices. Each Prepare method copies fields
 * from a User entity unless excludeProperties asks it to keep what the model already holds, then
 * builds the dropdown lists. Country, city and town lists are built as a chain: the selected
 * country decides which cities are loaded, and the selected city decides which towns are loaded.
 * Role, destination and permission lists are narrowed by the kind of administrator the current
 * user in IWorkContext is. PrepareUserModel calls PrepareUserRoleModel for each company role and
 * ends by handing the driver submodel to IDriverModelFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Common;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Media;
using CaldeTec.Services.Membership;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Infrastructure;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Membership;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Models.Users;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Stateless apart from the injected services, so one instance can serve any number of calls,
    /// each working only on the model passed in.
    /// </summary>
    public class UserModelFactory : IUserModelFactory
    {
        #region Fields
        
        /// <summary>
        /// Services that supply lookup data (countries, cities, towns, companies, roles, packages,
        /// destinations, permissions) and localized placeholder texts.
        /// </summary>
        private readonly ICountryService _countryService;
        private readonly ICityTownService _cityTownService;
        private readonly ILocalizationService _localizationService;
        private readonly IPictureService _pictureService;
        private readonly ICompanyService _companyService;
        private readonly IUserService _userService;
        private readonly IMembershipService _membershipService;
        /// <summary>
        /// Gives the logged-in user, whose company and administrator kind decide which roles,
        /// destinations and permissions are offered.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly IPermissionService _permissionService;
        private readonly ITransportDestinationService _transportDestinationService;

        /// <summary>
        /// Fills the driver submodel at the end of PrepareUserModel.
        /// </summary>
        private readonly IDriverModelFactory _driverModelFactory;

        #endregion

        #region Ctor

        /// <summary>
        /// Stores each dependency as given; none is checked for null here.
        /// </summary>
        public UserModelFactory(ICountryService countryService,
            ICityTownService cityTownService,
            ILocalizationService localizationService,
            IPictureService pictureService,
            ICompanyService companyService,
            IUserService userService,
            IMembershipService membershipService,
            IWorkContext workContext,
            IPermissionService permissionService,
            ITransportDestinationService transportDestinationService,
            IDriverModelFactory driverModelFactory)
        {
            _countryService = countryService;
            _cityTownService = cityTownService;
            _localizationService = localizationService;
            _pictureService = pictureService;
            _companyService = companyService;
            _userService = userService;
            _membershipService = membershipService;
            _workContext = workContext;
            _permissionService = permissionService;
            _transportDestinationService = transportDestinationService;
            _driverModelFactory = driverModelFactory;
        }
        #endregion

        /// <summary>
        /// Builds the self-service profile model: cascading location dropdowns always, user field
        /// values only when excludeProperties is false.
        /// </summary>
        public void PrepareUserInfoModel(UserInfoModel model, User user, bool excludeProperties)
        {
            // Both arguments are read at once below, so null fails early with the parameter name.
            if (model == null)
                throw new ArgumentNullException("model");
            if (user == null)
                throw new ArgumentNullException("user");

            //countries
            var countries = _countryService.GetAllCountries();
            // A user with a country gets that country selected; a user without one gets every
            // country flagged PreSelected.
            model.AvailableUserCountries = countries.Select(x =>
            {
                return new SelectListItem
                {
                    Selected = user.CountryId.HasValue ? x.Id == user.CountryId.Value : x.PreSelected,
                    Text = x.CountryName,
                    Value = x.Id.ToString()
                };
            }).ToList();

            // Only the first selected country drives the city list, even if several countries are
            // flagged PreSelected.
            SelectListItem preSelectedItem = model.AvailableUserCountries.FirstOrDefault(x => x.Selected);

            if (preSelectedItem != null)
            {

                // Value was written from x.Id.ToString(), so the conversion gets the country id
                // back.
                var cities = _cityTownService.GetAllCities(countryId: Convert.ToInt32(preSelectedItem.Value))
                                .Select(x => new SelectListItem
                                    {
                                        Selected = user.CityId.HasValue ? x.Id == user.CityId ? true : false : false,
                                        Text = x.CityName,
                                        Value = x.Id.ToString()
                                    });

                model.AvailableUserCities = cities.ToList();
                // The placeholder goes to index 0 with an empty value, so it shows first and posts
                // no id.
                model.AvailableUserCities.Insert(0, new SelectListItem { Selected = false, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });
            }
            else
            {
                // With no country selected, no cities are loaded; this branch adds to whatever
                // city list the model already holds a placeholder marked selected.
                model.AvailableUserCities.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose.Country"), Value = "" });
            }

            // A selected placeholder has an empty Value, which the check below treats like no
            // selection, so towns load only after a real city is selected.
            var preSelectedCityItem = model.AvailableUserCities.FirstOrDefault(x => x.Selected);

            if (preSelectedCityItem != null && !string.IsNullOrWhiteSpace(preSelectedCityItem.Value))
            {

                // Same pattern one level down: towns of the selected city, with the user's TownId
                // marked.
                var towns = _cityTownService.GetAllTowns(cityId: Convert.ToInt32(preSelectedCityItem.Value))
                                .Select(x => new SelectListItem
                                {
                                    Selected = x.Id == user.TownId ? true : false,
                                    Text = x.TownName,
                                    Value = x.Id.ToString()
                                });
                model.AvailableUserTowns = towns.ToList();
                model.AvailableUserTowns.Insert(0, new SelectListItem { Selected = false, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });
            }
            else
            {
                // Without a selected city the town list gets only a selected "choose a city"
                // prompt.
                model.AvailableUserTowns.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose.City"), Value = "" });
            }

            // When excludeProperties is true, the field values already on the model are left as
            // they are and only the lists above are rebuilt.
            if (!excludeProperties)
            {

                model.Address1 = user.Address1;
                model.Address2 = user.Address2;
                model.DistrictName = user.DistrictName;
                model.IDNumber = user.IDNumber;
                model.FirstName = user.FirstName;
                model.LastName = user.LastName;
                model.MobilePhone = user.MobilePhone;
                model.Phone2 = user.Phone2;
                model.PictureId = user.ProfilePictureId;
                // PictureUrl is set only when a picture id exists; otherwise its previous value
                // stays.
                if (user.ProfilePictureId != null)
                {
                    model.PictureUrl = _pictureService.GetPictureUrl(user.ProfilePictureId.Value);
                }
                model.Email = user.Email;
                model.CountryId = user.CountryId;
                model.CityId = user.CityId;
                model.TownId = user.TownId;
            }
        }

        /// <summary>
        /// Sets the company category choices and offers at most one membership package, the free
        /// one.
        /// </summary>
        public void PrepareRegisterModel(RegisterModel model)
        {
            var companyCategories = _companyService.GetAllCompanyCategories();
            model.AvailableCompanyCategories = companyCategories.Select(x => x.ToModel<CompanyCategory, CompanyCategoryModel>()).ToList();
            // Takes the first package whose price is exactly zero, in the order the service
            // returns them.
            var defaultMembershipPackage = _membershipService.GetAllMembershipPackages().FirstOrDefault(x => x.PackagePrice == decimal.Zero);
            if (defaultMembershipPackage != null)
            {
                model.SelectedPackageId = defaultMembershipPackage.Id;
            }
            // Offered packages are either that free package alone or an empty list, so
            // SelectedPackageId and the list always agree.
            model.AvailableMembershipPackages = defaultMembershipPackage != null
                ? new List<MembershipPackageModel>
                {
                    defaultMembershipPackage.ToModel<MembershipPackage,MembershipPackageModel>()
                }
                : new List<MembershipPackageModel>();
        }

        //user list (management)
        public void PrepareUserListModel(UserListModel model, bool isCompanyAdministrator)
        {
            // Starts with every role; a company administrator gets a narrower list below.
            var availableUserRoles = _userService.GetAllUserRoles();

            if (isCompanyAdministrator)
            {
                // ToList makes a new list, so AddRange adds the company's own roles without
                // changing the category's role mapping.
                availableUserRoles = _workContext.CurrentUser.Company.CompanyCategory.CompanyCategoryUserRoles.Select(x => x.UserRole).ToList();
                availableUserRoles.AddRange(_workContext.CurrentUser.Company.CompanyUserRoles);
            }

            // Roles already in SearchUserRoleIds stay checked when the search form is shown again.
            model.AvailableUserRoles = availableUserRoles.Select(cr => new SelectListItem
            {
                Text = cr.Name,
                Value = cr.Id.ToString(),
                Selected = model.SearchUserRoleIds != null && model.SearchUserRoleIds.Contains(cr.Id)
            }).ToList();

            // Three-way filter: "-1" means all and is selected by default, "1" means yes and "0"
            // means no.
            model.AvailableIsMainContactPerson = new List<SelectListItem>
            {
                new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.All"), Value = "-1"},
                new SelectListItem { Text = _localizationService.GetResource("Web.TransportVehicles.IsMainContactPerson"), Value = "1"},
                new SelectListItem { Text = _localizationService.GetResource("Web.TransportVehicles.NotMainContactPerson"), Value = "0"}
            };
            model.AvailableIsTruckDriver = new List<SelectListItem>
            {
                new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.All"), Value = "-1"},
                new SelectListItem { Text = _localizationService.GetResource("Web.TransportVehicles.IsTruckDriver"), Value = "1"},
                new SelectListItem { Text = _localizationService.GetResource("Web.TransportVehicles.NotTruckDriver"), Value = "0"}
            };
        }

        /// <summary>
        /// Builds one row of the management user list; no lookup lists are loaded here.
        /// </summary>
        public UserModel PrepareUserModelForList(User user)
        {
            return new UserModel
            {
                Id = user.Id,
                UserGuid = user.UserGuid,
                Email = user.Email,
                CompanyName = user.CompanyId != null ? user.Company.CompanyName : "",
                FullName = user.GetFullName(),
                MobilePhone = user.MobilePhone,
                UserRoleNames = user.UserRoles.Count > 0 ? GetUserRolesNames(user.UserRoles.ToList(), ",")
                        : _localizationService.GetResource("Web.Users.NoRoles"),
                IsActive = user.IsActive,
                UserAddedDate = user.UserAddedDate,
                UserAddedDateFormatted = user.UserAddedDate.ToString("G"),
                UserAddedDateRelativeFormat = user.UserAddedDate.ToString("s"),
                LastActivityDate = user.LastActivityDate,
                LastActivityDateFormatted = user.LastActivityDate.ToString("G"),
                LastActivityDateRelativeFormat = user.LastActivityDate.ToString("s"),
                IsTruckDriver = user.IsTruckDriver,
                IsMainContactPerson = user.IsMainContactPerson,
                AuthorizedTransportDestinationNames = user.AuthorizedTransportDestinations != null ? string.Join("<br />", user.AuthorizedTransportDestinations.Select(x => x.DestinationName).ToList()) : null,
                UserResponsableWarehouseNames = user.UserResponsableWarehouses != null ? string.Join("<br />", user.UserResponsableWarehouses.Select(x => x.DestinationName).ToList()) : null,
            };
        }

        /// <summary>
        /// Builds the full user edit form; user may be null (a new user), and then only the lists
        /// are built, driven by values already on the model.
        /// </summary>
        public void PrepareUserModel(UserModel model, User user, bool excludeProperties, bool isCompanyAdministrator)
        {
            // Identity and status fields are copied even when excludeProperties is true; only the
            // fields in the inner block can be kept from the model.
            if (user != null)
            {
                model.Id = user.Id;
                model.CompanyId = user.CompanyId;
                model.CompanyName = user.CompanyId != null ? user.Company.CompanyName : "";
                model.UserGuid = user.UserGuid;
                model.IsPasswordChanged = user.IsPasswordChanged;
                model.IsActive = user.IsActive;
                model.IsDeleted = user.IsDeleted;
                model.IsSystemAccount = user.IsSystemAccount;
                model.SystemName = user.SystemName;
                // Users with no company show 0 credits.
                model.UserCompanyCurrentCredits = user.Company != null ? user.Company.CurrentCredits : 0;
                // Only the first driver record of a truck driver is mapped; non-drivers keep
                // whatever DriverUserModel the model had.
                if (user.IsTruckDriver && user.UserDriverInfo.Count > 0)
                {
                    model.DriverUserModel = user.UserDriverInfo.FirstOrDefault().ToModel<Driver, DriverUserModel>();
                }
                if (!excludeProperties)
                {
                    model.Email = user.Email;
                    model.UserAddedDate = user.UserAddedDate;
                    model.UserAddedDateFormatted = user.UserAddedDate.ToString("G");
                    model.UserAddedDateRelativeFormat = user.UserAddedDate.ToString("s");
                    model.RecordUpdateDate = user.RecordUpdateDate;
                    // Nullable dates become empty strings when unset, rather than a formatted
                    // default date.
                    model.RecordUpdateDateFormatted = user.RecordUpdateDate != null ? user.RecordUpdateDate.Value.ToString("G") : "";
                    model.RecordUpdateDateRelativeFormat = user.RecordUpdateDate != null ? user.RecordUpdateDate.Value.ToString("s") : "";
                    model.LastActivityDate = user.LastActivityDate;
                    model.LastActivityDateFormatted = user.LastActivityDate.ToString("G");
                    model.LastActivityDateRelativeFormat = user.LastActivityDate.ToString("s");
                    model.LastIpAddress = user.LastIpAddress;
                    model.LastLoginDate = user.LastLoginDate;
                    model.LastLoginDateFormatted = user.LastLoginDate != null ? user.LastLoginDate.Value.ToString("G") : "";
                    model.LastLoginDateRelativeFormat = user.LastLoginDate != null ? user.LastLoginDate.Value.ToString("s") : "";
                    model.ProfilePictureId = user.ProfilePictureId;
                    // This overload takes the picture entity, unlike the id overload used in
                    // PrepareUserInfoModel.
                    model.ProfilePictureUrl = user.ProfilePictureId != null ? _pictureService.GetPictureUrl(user.ProfilePicture) : "";
                    model.CountryId = user.CountryId;
                    // When no location is set, the name shows the localized prompt instead.
                    model.CountryName = user.CountryId != null ? user.Country.CountryName : _localizationService.GetResource("Web.Common.Choose.Country");
                    model.CityId = user.CityId;
                    model.CityName = user.CityId != null ? user.City.CityName : _localizationService.GetResource("Web.Common.Choose.City");
                    model.TownId = user.TownId;
                    model.TownName = user.TownId != null ? user.Town.TownName : _localizationService.GetResource("Web.Common.Choose.Town");
                    model.AddedByUserId = user.AddedByUserId;
                    model.AddedByUserName = user.AddedByUserId != null ? user.AddedByUser.GetFullName() : "";

                    model.IsMainContactPerson = user.IsMainContactPerson;
                    model.IsTruckDriver = user.IsTruckDriver;


                    //role/user mapping
                    model.SelectedUserRoleIds = user.UserRoles.Select(cr => cr.Id).ToArray();
                    model.UserRoleNames = user.GetUserRolesNames();

                    //transport destinations
                    model.AuthorizedTransportDestinationIds = user.AuthorizedTransportDestinations.Select(x => x.Id).ToArray();
                    // Joined with a comma and space here; an empty collection gives null.
                    model.AuthorizedTransportDestinationNames = user.AuthorizedTransportDestinations.Count > 0 ? string.Join(", ", user.AuthorizedTransportDestinations.Select(x => x.DestinationName)) : null;

                    model.UserResponsableWarehouseIds = user.UserResponsableWarehouses.Select(x => x.Id).ToArray();
                    model.UserResponsableWarehouseNames = user.UserResponsableWarehouses.Count > 0 ? string.Join(", ", user.UserResponsableWarehouses.Select(x => x.DestinationName)) : null;


                    model.BeforeAfterTransportOrderCreateTime = user.BeforeAfterTransportOrderCreateTime;

                    model.IDNumber = user.IDNumber;
                    model.FirstName = user.FirstName;
                    model.LastName = user.LastName;
                    model.MobilePhone = user.MobilePhone;
                    model.Phone2 = user.Phone2;
                    model.Address1 = user.Address1;
                    model.Address2 = user.Address2;
                    model.DistrictName = user.DistrictName;

                    // Read from the user's generic attributes, not from a column on User.
                    model.LastVisitedPage = user.GetAttribute<string>(SystemUserAttributeNames.LastVisitedPage);

                    model.FullName = user.GetFullName();
                }
            }

            //countries
            var countries = _countryService.GetAllCountries();
            // For a new user the PreSelected country is chosen; for an existing user with no
            // CountryId, x.Id == null is false for all, so no country is selected and the else
            // branch below runs.
            model.AvailableCountries = countries.Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = user != null ? x.Id == user.CountryId : x.PreSelected,
                        Text = x.CountryName,
                        Value = x.Id.ToString()
                    };
                }).ToList();
            // The first selected country decides which cities are loaded.
            SelectListItem preSelectedUserItem = model.AvailableCountries.FirstOrDefault(x => x.Selected);

            if (preSelectedUserItem != null)
            {

                var cities = _cityTownService.GetAllCities(countryId: Convert.ToInt32(preSelectedUserItem.Value))
                                .Select(x =>
                                {
                                    return new SelectListItem
                                    {
                                        Selected = user != null ? x.Id == user.CityId : x.Id == model.CityId,
                                        Text = x.CityName,
                                        Value = x.Id.ToString()
                                    };
                                });

                model.AvailableCities = cities.ToList();
                // The placeholder is selected only for a new user with no city chosen, so an
                // existing user without a city gets no selected item and the town step is skipped.
                model.AvailableCities.Insert(0, new SelectListItem
                    { Selected = user == null && model.CityId == null, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });
            }
            else
            {
                // No country selected: this branch adds to the model's existing city list a
                // selected prompt asking for a country.
                model.AvailableCities.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose.Country"), Value = "" });
            }

            SelectListItem preSelectedUserCityItem = model.AvailableCities.FirstOrDefault(x => x.Selected);

            // Towns load only for a selected city with a real id; the empty-valued placeholder
            // fails this check.
            if (preSelectedUserCityItem != null && !string.IsNullOrWhiteSpace(preSelectedUserCityItem.Value))
            {

                var towns = _cityTownService.GetAllTowns(cityId: Convert.ToInt32(preSelectedUserCityItem.Value))
                                .Select(x => new SelectListItem
                                {
                                    Selected = user != null ? x.Id == user.TownId : x.Id == model.TownId,
                                    Text = x.TownName,
                                    Value = x.Id.ToString()
                                });
                model.AvailableTowns = towns.ToList();
                // Same rule as the city placeholder, using TownId.
                model.AvailableTowns.Insert(0, new SelectListItem
                    { Selected = user == null && model.TownId == null, Text = _localizationService.GetResource("Web.Common.Choose"), Value = "" });
            }
            else
            {
                model.AvailableTowns.Insert(0, new SelectListItem { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose.City"), Value = "" });
            }

            //roles
            var availableUserRoles = _userService.GetAllUserRoles();

            // Company administrators do not see all roles: owner administrators get only roles
            // flagged IsOwnerAdminRole, others get their company category's roles plus their
            // company's own roles.
            if (isCompanyAdministrator)
            {
                if (_workContext.CurrentUser.IsOwnerAdministrator())
                {
                    availableUserRoles = availableUserRoles.Where(x => x.IsOwnerAdminRole).ToList();

                }
                else
                {
                    availableUserRoles = _workContext.CurrentUser.Company.CompanyCategory.CompanyCategoryUserRoles.Select(x => x.UserRole).ToList();
                    availableUserRoles.AddRange(_workContext.CurrentUser.Company.CompanyUserRoles);
                }
            }

            // Selection comes from SelectedUserRoleIds, which is set from the user above or else
            // left as it was on the model.
            model.AvailableUserRoles = availableUserRoles.Select(cr => new SelectListItem
            {
                Text = cr.Name,
                Value = cr.Id.ToString(),
                Selected = model.SelectedUserRoleIds != null && model.SelectedUserRoleIds.Contains(cr.Id)
            }).ToList();

            //User Roles (Management)
            if (isCompanyAdministrator)
            {
                // Each company role is converted and given its permission matrix, so the
                // management screen can edit role permissions next to the user.
                model.AvailableCompanyUserRoleModels = _workContext.CurrentUser.Company.CompanyUserRoles.Select(x =>
                {
                    var modelRoleUserData = x.ToModel<UserRole, UserRoleModel>();
                    PrepareUserRoleModel(modelRoleUserData, x);
                    return modelRoleUserData;
                }).ToList();
            }


            //Transport destinations
            var availableTransportDestinations =
                _transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId);

            model.AvailableDestinations = availableTransportDestinations.Select(d => new SelectListItem
            {
                Text = string.Format("{0}{1}", (!string.IsNullOrWhiteSpace(d.CustomerLocationCode) ? d.CustomerLocationCode + " - " : string.Empty), d.DestinationName),
                Value = d.Id.ToString(),
                Selected = model.AuthorizedTransportDestinationIds != null && model.AuthorizedTransportDestinationIds.Contains(d.Id)
            }).ToList();


            // Warehouses are the subset of the same destinations flagged IsLoadingDestination, and
            // are matched to UserResponsableWarehouseIds.
            model.AvailableWareHouses = availableTransportDestinations.Where(a => a.IsLoadingDestination).Select(d => new SelectListItem
            {
                Text = string.Format("{0}{1}", (!string.IsNullOrWhiteSpace(d.CustomerLocationCode) ? d.CustomerLocationCode + " - " : string.Empty), d.DestinationName),
                Value = d.Id.ToString(),
                Selected = model.UserResponsableWarehouseIds != null && model.UserResponsableWarehouseIds.Contains(d.Id)
            }).ToList();

            //Companies
            var availableCompannies = _companyService.GetAllCompanies(companyStatus: CompanyStatus.Approved);

            model.AvailableCompanies = availableCompannies.Select(x => new SelectListItem
            {
                Text = x.CompanyName,
                Value = x.Id.ToString(),
                Selected = model.CompanyId == x.Id
            }).ToList();

            // The empty-valued placeholder is selected when the model has no company.
            model.AvailableCompanies.Insert(0, new SelectListItem { Selected = model.CompanyId == null, Text = _localizationService.GetResource("Web.Common.Choose"), Value = string.Empty });

            // Runs last so the driver submodel gets its own lists after the user fields are set.
            _driverModelFactory.PrepareDriverModel(model.DriverUserModel);
        }

        /// <summary>
        /// Joins role names with the separator followed by a space, and nothing after the last
        /// name; for example "Admin" and "Driver" with "," give "Admin, Driver", and an empty list
        /// gives "".
        /// </summary>
        public string GetUserRolesNames(IList<UserRole> userRoles, string separator = ",")
        {
            var sb = new StringBuilder();

            for (int i = 0; i < userRoles.Count; i++)
            {
                sb.Append(userRoles[i].Name);
                if (i != userRoles.Count - 1)
                {
                    sb.Append(separator);
                    sb.Append(" ");
                }
            }


            return sb.ToString();
        }

        /// <summary>
        /// Fills the role's permission matrix: the permission rows, this role as the only column,
        /// and one allowed flag per permission.
        /// </summary>
        public void PrepareUserRoleModel(UserRoleModel model, UserRole userRole)
        {
            //Permissions
            var permissionRecords = _permissionService.GetAllPermissionRecords(false, isVisibleToBroker: _workContext.CurrentUser.IsBrokerAdministrator() ? (bool?)true : null, isVisibleToCarrier: _workContext.CurrentUser.IsLogisticsCarrierAdministrator() ? (bool?)true : null, isVisibleToShipper: _workContext.CurrentUser.IsShipperAdministrator() ? (bool?)true : null);
            foreach (var pr in permissionRecords)
            {
                // Permissions are appended to the list already on the model, so calling this twice
                // for one model lists them twice.
                model.UserRolePermissionMappingModel.AvailablePermissions.Add(new PermissionRecordModel
                {
                    Name = pr.Name,
                    SystemName = pr.SystemName
                });
            }


            // The role's own model is added as the single column of its matrix.
            model.UserRolePermissionMappingModel.AvailableUserRoles.Add(model);

            // Without a role only the rows and column are set; no allowed flags are written.
            if (userRole != null)
            {
                foreach (var pr in permissionRecords)
                {
                    // A permission counts as allowed when any of its mapped roles has this role's
                    // id.
                    bool allowed = pr.UserRoles.Count(x => x.Id == userRole.Id) > 0;
                    // The inner dictionary is created the first time a permission system name is
                    // seen; it is keyed by role id.
                    if (!model.UserRolePermissionMappingModel.Allowed.ContainsKey(pr.SystemName))
                    {
                        model.UserRolePermissionMappingModel.Allowed[pr.SystemName] = new Dictionary<int, bool>();
                    }
                    model.UserRolePermissionMappingModel.Allowed[pr.SystemName][userRole.Id] = allowed;
                }
            }
        }
    }
}
