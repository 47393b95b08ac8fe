/*
 * Serves the screens and grid endpoints for managing users, user roles and the permission matrix,
 * plus small JSON lookups for dropdowns, credits, notifications and driver details. Most actions
 * first check permissions through the permission service. A caller who is not a system admin but
 * holds the company-users permission is limited to users and roles whose CompanyId matches their
 * own. Create and Edit validate the posted model, drop driver-section errors when no driver role
 * is chosen, then map the model onto the User entity, its driver record, transport destinations
 * and roles, save it and log the activity. Role and permission actions keep each permission
 * record's role list in step with comma-separated "allow_<roleId>" form fields. Grid actions turn
 * Telerik's 1-based page into the services' 0-based page index and return JSON.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Membership;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.Users;
using CaldeTec.Web.Extensions;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Membership;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Common;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportDestinations;
using CaldeTec.Services.Seo;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// All actions act as the signed-in user taken from the work context. The constructor sets each
    /// injected service once, and every action reads them.
    /// </summary>
    public class UserManagementController : BaseSystemController
    {
        #region Fields

        private readonly IUserService _userService;
        private readonly IUserModelFactory _userModelFactory;
        /// <summary>
        /// Used in this controller only to set the bidding-info attribute on newly created users.
        /// </summary>
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IUserRegistrationService _userRegistrationService;
        /// <summary>
        /// Supplies the acting user for role checks, company scoping and audit ids. Also supplies
        /// the working language, whose culture title-cases names and whose id picks the
        /// welcome-message language.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly IExportManager _exportManager;
        private readonly IUserActivityService _userActivityService;
        private readonly IPermissionService _permissionService;
        private readonly IWorkflowMessageService _workflowMessageService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Used here only to page a user's credit transactions for the grid.
        /// </summary>
        private readonly IMembershipService _membershipService;
        /// <summary>
        /// Used only to generate an 8-character password when Create receives none.
        /// </summary>
        private readonly IStringHelper _stringHelper;
        /// <summary>
        /// Used only to count the caller's unseen inbox messages.
        /// </summary>
        private readonly IUserMessageService _userMessageService;
        /// <summary>
        /// Resolves posted destination and warehouse ids to entities on Create and Edit. It looks
        /// up both lists, so warehouses are transport destinations as well.
        /// </summary>
        private readonly ITransportDestinationService _transportDestinationService;
        /// <summary>
        /// Reads, updates and inserts the separate Driver record of a truck-driver user.
        /// </summary>
        private readonly IDriverService _driverService;
        private readonly ICompanyService _companyService;

        #endregion

        #region Constructors

        /// <summary>
        /// Stores each injected service in its matching read-only field; no other setup happens
        /// here.
        /// </summary>
        public UserManagementController(IUserService userService, IUserModelFactory userModelFactory,
            IGenericAttributeService genericAttributeService,
            IUserRegistrationService userRegistrationService, IWorkContext workContext, 
            IExportManager exportManager, IUserActivityService userActivityService,
            IPermissionService permissionService, IWorkflowMessageService workflowMessageService, ILocalizationService localizationService,
            IMembershipService membershipService, IStringHelper stringHelper, 
            IUserMessageService userMessageService, ITransportDestinationService transportDestinationService,
            IDriverService driverService, ICompanyService companyService)
        {
            this._userService = userService;
            this._userModelFactory = userModelFactory;
            this._genericAttributeService = genericAttributeService;
            this._userRegistrationService = userRegistrationService;
            this._workContext = workContext;
            this._exportManager = exportManager;
            this._userActivityService = userActivityService;
            this._permissionService = permissionService;
            this._workflowMessageService = workflowMessageService;
            this._localizationService = localizationService;
            this._membershipService = membershipService;
            this._stringHelper = stringHelper;
            _userMessageService = userMessageService;
            _transportDestinationService = transportDestinationService;
            _driverService = driverService;
            _companyService = companyService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only forwards to List, so the permission check happens there.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Needs the global user-management permission; company-level managers use CompanyUsers
        /// instead. The grid rows are fetched later through UserList.
        /// </summary>
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUsers))
                return AccessDeniedView();

            var model = new UserListModel();
            _userModelFactory.PrepareUserListModel(model);
            return View(model);
        }

        /// <summary>
        /// Ajax endpoint for the global user grid. The custom binder turns searchUserRoleIds from a
        /// comma-separated string into ints; the other filters come from the bound list model.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult UserList(GridCommand command, UserListModel model,
            [ModelBinder(typeof(CommaSeparatedModelBinder))] int[] searchUserRoleIds)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUsers))
                return AccessDeniedView();

            // The yes/no filters are tri-state ints: null or any value ≤ -1 means no filter, 1
            // means true, and any other value means false (-1 → null, 0 → false, 1 → true). Only
            // the first sort descriptor's direction is passed, or 0 when the grid sends none.
            // Telerik's 1-based Page becomes a 0-based index, so page 3 becomes 2.
            var users = _userService.GetAllUsers(
                createdFrom: model.SearchDateFrom,
                createdTo: model.SearchDateTo,
                userRoleIds: searchUserRoleIds,
                email: model.SearchEmail,
                firstName: model.SearchFirstName,
                lastName: model.SearchLastName,
                idNumber: model.SearchIDNumber,
                phone: model.SearchPhone,
                isTruckDriver: !model.SearchIsTruckDriver.HasValue || model.SearchIsTruckDriver <= -1 ? (bool?)null : model.SearchIsTruckDriver == 1,
                isMainContactPerson: !model.SearchIsMainContactPerson.HasValue || model.SearchIsMainContactPerson <= -1 ? (bool?)null : model.SearchIsMainContactPerson == 1,
                sortDirection: command.SortDescriptors.Count > 0 ? (int)command.SortDescriptors.FirstOrDefault().SortDirection : 0,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize);

            // Total is the paged list's TotalCount, not the number of rows on this page, so the
            // grid can compute its page count. Each row comes from the factory's list projection.
            var gridModel = new GridModel<UserModel>
            {
                Data = users.Select(_userModelFactory.PrepareUserModelForList),
                Total = users.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Either the global or the company-level user permission opens the form. The new user
        /// defaults to the acting user's company. The factory is told whether the caller is a
        /// company administrator.
        /// </summary>
        public ActionResult Create()
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUsers)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            var model = new UserModel();
            model.CompanyId = _workContext.CurrentUser.CompanyId;
            _userModelFactory.PrepareUserModel(model, null, false,
                _workContext.CurrentUser.IsCompanyAdministrator());

            // Set after the factory call, so the form opens with Active checked whatever the
            // factory assigned.
            model.IsActive = true;

            return View(model);
        }

        /// <summary>
        /// The save-new button sets continueNew through ParameterBasedOnFormName. FormValueRequired
        /// admits only posts carrying a save or save-new field. ValidateInput(false) turns off
        /// ASP.NET request validation for this post.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew"), FormValueRequired("save", "save-new"), ValidateInput(false)]
        public ActionResult Create(UserModel model, bool continueNew, FormCollection form)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUsers)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            // An existing user with the same email that is not flagged deleted adds a model-level
            // error naming that user. A soft-deleted user with the same email does not block
            // creation.
            if (!string.IsNullOrWhiteSpace(model.Email))
            {
                var user = _userService.GetUserByEmail(model.Email);
                if (user != null && !user.IsDeleted)
                    ModelState.AddModelError("", String.Format(_localizationService.GetResource("Web.Users.Fields.Email.Exists"), user.GetFullName()));
            }

            // Same duplicate rule for the ID number: only a user who is not flagged deleted blocks
            // it.
            if (!string.IsNullOrWhiteSpace(model.IDNumber))
            {
                var user = _userService.GetUserByIDNumber(model.IDNumber);
                if (user != null && !user.IsDeleted)
                    ModelState.AddModelError("", String.Format(_localizationService.GetResource("Web.Users.Fields.IDNumber.Exists"), user.GetFullName()));
            }

            // A company id that matches no company is rejected. A null CompanyId passes this check
            // and is caught, for company-level managers, by the next one.
            if (model.CompanyId.HasValue && _companyService.GetCompanyById(model.CompanyId.Value) == null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Users.Fields.Company.NotFound"));

            //as on the company's user screens, a user who manages his company's users keeps them in his own company
            if (!_workContext.CurrentUser.IsSystemAdmin() && _permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)
                && model.CompanyId != _workContext.CurrentUser.CompanyId)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Users.Fields.Company.NotFound"));

            //validate UserRoles
            var allRoles = _userService.GetAllUserRoles(showHidden: true);

            // The role pool is the unfiltered role list including hidden roles, plus the own
            // company's roles for company administrators. Posted role ids are matched only against
            // this pool, so ids outside it are dropped without an error.
            if (_workContext.CurrentUser.IsCompanyAdministrator())
            {
                var companyRoles = _userService.GetAllUserRoles(companyId: _workContext.CurrentUser.CompanyId,
                    showHidden: true);
                allRoles.AddRange(companyRoles);
            }

            var newRoles = new List<UserRole>();
            foreach (var userRole in allRoles)
                if (model.SelectedUserRoleIds != null && model.SelectedUserRoleIds.Contains(userRole.Id))
                    newRoles.Add(userRole);
            // At least one pooled role must be selected; a null or empty selection fails
            // validation.
            if (newRoles.Count == 0)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Users.Fields.UserRoles.Choose1"));

            // Driver status comes from the roles, not the posted flag: any chosen role whose
            // system name is Driver makes the user a truck driver.
            model.IsTruckDriver = newRoles.Any(a => a.SystemName == SystemUserRoleNames.Driver);
            if (!model.IsTruckDriver)
            {
                //just in case the driver is disabled on the page but the driver is entered in the fieldset it's removed from ModelState so that there aren't problems with Validator (FluentValidator)
                var driverErrors = new List<string>();
                // Keys are gathered first and removed in a second loop because removing entries
                // from ModelState while enumerating it throws InvalidOperationException.
                foreach (var item in ModelState)
                {
                    if (item.Key.StartsWith("DriverUserModel")) driverErrors.Add(item.Key);
                }
                for (int i = 0; i < driverErrors.Count; i++)
                {
                    ModelState.Remove(driverErrors[i]);
                }
            }

            // The checks above only add errors. Nothing is saved unless no error remains,
            // including binder and validator errors.
            if (ModelState.IsValid)
            {
                // Names are lowercased before ToTitleCase because TextInfo.ToTitleCase leaves
                // all-uppercase words unchanged. For example, "aBC dEF" becomes "Abc Def". A null
                // first or last name would throw here, so this relies on validation requiring
                // both.
                var cultureInfo = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture).TextInfo;
                // Creation and activity dates use local server time. The acting user is recorded
                // as AddedByUserId. Roles are not set yet; they are added after the insert and
                // password step.
                var user = new User()
                {
                    CompanyId = model.CompanyId,
                    UserGuid = Guid.NewGuid(),
                    Email = model.Email,
                    IsActive = model.IsActive,
                    IsDeleted = false,
                    IsSystemAccount = false,
                    UserAddedDate = DateTime.Now,
                    LastActivityDate = DateTime.Now,
                    ProfilePictureId = model.ProfilePictureId,
                    CountryId = model.CountryId,
                    CityId = model.CityId,
                    TownId = model.TownId,
                    AddedByUserId = _workContext.CurrentUser.Id,
                    IsMainContactPerson = model.IsMainContactPerson,
                    IsTruckDriver = model.IsTruckDriver,
                    IDNumber = model.IDNumber,
                    FirstName = cultureInfo.ToTitleCase(model.FirstName.ToLower()),
                    LastName = cultureInfo.ToTitleCase(model.LastName.ToLower()),
                    MobilePhone = model.FormattedMobilePhone,
                    Phone2 = model.Phone2,
                    Address1 = model.Address1,
                    Address2 = model.Address2,
                    DistrictName = model.DistrictName,
                    BeforeAfterTransportOrderCreateTime = model.BeforeAfterTransportOrderCreateTime
                };

                // For drivers, the driver section's address and ID number replace the general
                // ones. A Driver entity mapped from that section is added to the user's
                // UserDriverInfo collection before the insert.
                if (model.IsTruckDriver)
                {
                    user.Address1 = model.DriverUserModel.Address1;
                    user.IDNumber = model.DriverUserModel.IDNumber;
                    var driver = model.DriverUserModel.ToEntity<DriverUserModel, Driver>();
                    driver.CreatedByUserId = _workContext.CurrentUser.Id;
                    driver.CreatedOn = DateTime.Now;
                    user.UserDriverInfo.Add(driver);
                }

                // Each posted destination id is looked up, and ids with no destination are skipped
                // silently. The responsible-warehouse list below uses the same lookup.
                if (model.AuthorizedTransportDestinationIds != null && model.AuthorizedTransportDestinationIds.Length > 0)
                {
                    for (int i = 0; i < model.AuthorizedTransportDestinationIds.Length; i++)
                    {
                        var cu = _transportDestinationService.GetTransportDestinationById(model.AuthorizedTransportDestinationIds[i]);
                        if (cu != null)
                        {
                            user.AuthorizedTransportDestinations.Add(cu);
                        }
                    }
                }

                if (model.UserResponsableWarehouseIds != null && model.UserResponsableWarehouseIds.Length > 0)
                {
                    for (int i = 0; i < model.UserResponsableWarehouseIds.Length; i++)
                    {
                        var cu = _transportDestinationService.GetTransportDestinationById(model.UserResponsableWarehouseIds[i]);
                        if (cu != null)
                        {
                            user.UserResponsableWarehouses.Add(cu);
                        }
                    }
                }

                // The user is inserted before the password is set because the password request
                // names the account by its email. The roles added later need a second update.
                _userService.InsertUser(user);
                // Every user created here starts with the RememberLastTransportRequestBiddingInfo
                // attribute set to true.
                _genericAttributeService.SaveAttribute(user, SystemUserAttributeNames.RememberLastTransportRequestBiddingInfo, true);

                // With no password typed, an 8-character unique string is generated. The same
                // plain value is later passed to the welcome message.
                if (string.IsNullOrWhiteSpace(model.Password))
                    model.Password = _stringHelper.CreateUniqueString(8);

                // The false flag and the user's PasswordFormat go to the registration service as
                // they are. A failed change does not stop creation; its errors only appear as
                // notifications.
                var changePasswordRequest = new ChangePasswordRequest(model.Email,
                    false, user.PasswordFormat, model.Password);

                var changePasswordResult = _userRegistrationService.ChangePassword(changePasswordRequest);
                if (!changePasswordResult.Success)
                {
                    foreach (var changePasswordError in changePasswordResult.Errors)
                        ErrorNotification(changePasswordError, true);
                }

                // The SystemAdministrator role is granted only when the acting user is a system
                // admin. Every other selected role is added as posted.
                foreach (var userRole in newRoles)
                {
                    if (!(userRole.SystemName == SystemUserRoleNames.SystemAdministrator)
                      || _workContext.CurrentUser.IsSystemAdmin())
                        user.UserRoles.Add(userRole);
                }

                // This second save stores the roles added above.
                _userService.UpdateUser(user);

                //notify user
                if (!string.IsNullOrWhiteSpace(user.Email))
                {
                    // The welcome message carries the plain password and the working language id.
                    // A user without an email gets no message.
                    _workflowMessageService.SendUserWelcomeMessage(user, model.Password, _workContext.WorkingLanguage.Id);
                }

                // The activity entry is written after both saves, so it carries the new user's id.
                _userActivityService.InsertActivity(SystemActivityLogTypes.AddNewUser.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.Users.Insert"), user.GetFullName(), user.Id);

                SuccessNotification(_localizationService.GetResource("Web.Users.Insert"));

                // Save-new reopens an empty Create form. Otherwise system admins return to the
                // global list and everyone else to their company's list.
                if (continueNew)
                {
                    return RedirectToAction("Create");
                }

                if (_workContext.CurrentUser.IsSystemAdmin())
                    return RedirectToAction("List");

                return RedirectToAction("CompanyUsers");
            }

            // On validation failure, the factory runs again on the posted model so the form can be
            // shown again with the ModelState errors.
            _userModelFactory.PrepareUserModel(model, null, false,
                _workContext.CurrentUser.IsCompanyAdministrator());

            return View(model);
        }

        /// <summary>
        /// A missing or soft-deleted user sends the caller back to List. A non-admin with the
        /// company-users permission is sent to CompanyUsers when the user belongs to another
        /// company.
        /// </summary>
        public ActionResult Edit(int id)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUsers)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            var user = _userService.GetUserById(id);
            if (user == null || user.IsDeleted)
                return RedirectToAction("List");

            if (!_workContext.CurrentUser.IsSystemAdmin())
            {
                if (_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers))
                {
                    if (user.CompanyId != _workContext.CurrentUser.CompanyId)
                        return RedirectToAction("CompanyUsers");
                }
            }

            var model = new UserModel();
            _userModelFactory.PrepareUserModel(model, user, false,
                _workContext.CurrentUser.IsCompanyAdministrator());


            return View(model);
        }

        /// <summary>
        /// This has the same button handling as Create. A post with only the changepassword field
        /// is handled by ChangePassword instead.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew"), FormValueRequired("save", "save-new"), ValidateInput(false)]
        public ActionResult Edit(UserModel model, bool continueNew)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUsers)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            // The same existence and company-scope guards as the GET run again, because the posted
            // id can differ from the one that was shown.
            var user = _userService.GetUserById(model.Id);
            if (user == null || user.IsDeleted)
                return RedirectToAction("List");

            if (!_workContext.CurrentUser.IsSystemAdmin())
            {
                if (_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers))
                {
                    if (user.CompanyId != _workContext.CurrentUser.CompanyId)
                        return RedirectToAction("CompanyUsers");
                }
            }

            //validate UserRoles
            var allRoles = _userService.GetAllUserRoles(showHidden: true);

            // The role pool is built exactly as in Create, and the role sync below walks the same
            // pool.
            if (_workContext.CurrentUser.IsCompanyAdministrator())
            {
                var companyRoles = _userService.GetAllUserRoles(companyId: _workContext.CurrentUser.CompanyId,
                    showHidden: true);
                allRoles.AddRange(companyRoles);
            }

            var newRoles = new List<UserRole>();
            foreach (var userRole in allRoles)
                if (model.SelectedUserRoleIds != null && model.SelectedUserRoleIds.Contains(userRole.Id))
                    newRoles.Add(userRole);
            if (newRoles.Count == 0)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Users.Fields.UserRoles.Choose1"));

            // Unlike Create, the duplicate checks skip the user being edited, so keeping one's own
            // email or ID number passes.
            if (!string.IsNullOrWhiteSpace(model.Email))
            {
                var otherUser = _userService.GetUserByEmail(model.Email);
                if (otherUser != null && !otherUser.IsDeleted && otherUser.Id != model.Id)
                    ModelState.AddModelError("", String.Format(_localizationService.GetResource("Web.Users.Fields.Email.Exists"), otherUser.GetFullName()));
            }

            if (!string.IsNullOrWhiteSpace(model.IDNumber))
            {
                // The ID-number check searches with GetAllUsers and takes the first match that is
                // not this user, so a duplicate is found even when several users share the number.
                var otherUser = _userService.GetAllUsers(idNumber: model.IDNumber).FirstOrDefault(x => x.Id != model.Id);
                if (otherUser != null && !otherUser.IsDeleted && otherUser.Id != model.Id)
                    ModelState.AddModelError("", String.Format(_localizationService.GetResource("Web.Users.Fields.IDNumber.Exists"), otherUser.GetFullName()));
            }

            if (model.CompanyId.HasValue && _companyService.GetCompanyById(model.CompanyId.Value) == null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Users.Fields.Company.NotFound"));

            //as on the company's user screens, a user who manages his company's users keeps them in his own company
            if (!_workContext.CurrentUser.IsSystemAdmin() && _permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)
                && model.CompanyId != _workContext.CurrentUser.CompanyId)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Users.Fields.Company.NotFound"));

            // Driver status is again derived from the selected roles, and the driver-section
            // errors are cleared when no Driver role is chosen.
            model.IsTruckDriver = newRoles.Any(a => a.SystemName == SystemUserRoleNames.Driver);
            if (!model.IsTruckDriver)
            {
                //just in case the driver is disabled on the page but the driver is entered in the fieldset it's removed from ModelState so that there aren't problems with Validator (FluentValidator)
                var driverErrors = new List<string>();
                foreach (var item in ModelState)
                {
                    if (item.Key.StartsWith("DriverUserModel")) driverErrors.Add(item.Key);
                }
                for (int i = 0; i < driverErrors.Count; i++)
                {
                    ModelState.Remove(driverErrors[i]);
                }
            }

            // Only a fully valid post changes the loaded entity; otherwise the form is rebuilt at
            // the end.
            if (ModelState.IsValid)
            {
                var cultureInfo = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture).TextInfo;

                // A non-empty email is set through the registration service's SetEmail. An empty
                // one is assigned directly.
                if (!string.IsNullOrWhiteSpace(model.Email))
                {
                    _userRegistrationService.SetEmail(user, model.Email);
                }
                else
                {
                    user.Email = model.Email;
                }

                user.CompanyId = model.CompanyId;

                user.IsActive = model.IsActive;
                user.ProfilePictureId = model.ProfilePictureId;
                // RecordUpdateDate is stamped with local server time on every saved edit.
                user.RecordUpdateDate = DateTime.Now;

                user.CountryId = model.CountryId;
                user.CityId = model.CityId;
                user.TownId = model.TownId;
                user.IsMainContactPerson = model.IsMainContactPerson;
                user.IsTruckDriver = model.IsTruckDriver;

                user.BeforeAfterTransportOrderCreateTime = model.BeforeAfterTransportOrderCreateTime;

                // Both destination collections are cleared and rebuilt from the posted ids, so an
                // omitted list removes all links. Unknown ids are skipped.
                user.AuthorizedTransportDestinations.Clear();
                if (model.AuthorizedTransportDestinationIds != null && model.AuthorizedTransportDestinationIds.Length > 0)
                {
                    for (int i = 0; i < model.AuthorizedTransportDestinationIds.Length; i++)
                    {
                        var cu = _transportDestinationService.GetTransportDestinationById(model.AuthorizedTransportDestinationIds[i]);
                        if (cu != null) user.AuthorizedTransportDestinations.Add(cu);
                    }
                }

                user.UserResponsableWarehouses.Clear();
                if (model.UserResponsableWarehouseIds != null && model.UserResponsableWarehouseIds.Length > 0)
                {
                    for (int i = 0; i < model.UserResponsableWarehouseIds.Length; i++)
                    {
                        var cu = _transportDestinationService.GetTransportDestinationById(model.UserResponsableWarehouseIds[i]);
                        if (cu != null) user.UserResponsableWarehouses.Add(cu);
                    }
                }

                // ID number and address come from the general fields here. For drivers, the driver
                // section may overwrite them below.
                user.IDNumber = model.IDNumber;
                user.FirstName = cultureInfo.ToTitleCase(model.FirstName.ToLower());
                user.LastName = cultureInfo.ToTitleCase(model.LastName.ToLower());
                user.MobilePhone = model.FormattedMobilePhone;
                user.Phone2 = model.Phone2;
                user.Address1 = model.Address1;
                user.Address2 = model.Address2;
                user.DistrictName = model.DistrictName;

                // The role sync walks the whole pool: selected roles the user lacks are added, and
                // unselected roles the user holds are removed. SystemAdministrator is skipped
                // entirely for non-admins, so they can neither grant nor revoke it. Roles the user
                // holds outside the pool are left untouched.
                foreach (var userRole in allRoles)
                {
                    if ((userRole.SystemName == SystemUserRoleNames.SystemAdministrator)
                      && !_workContext.CurrentUser.IsSystemAdmin())
                        continue;
                    if (model.SelectedUserRoleIds != null && model.SelectedUserRoleIds.Contains(userRole.Id))
                    {
                        //new role
                        if (user.UserRoles.Where(cr => cr.Id == userRole.Id).Count() == 0)
                            user.UserRoles.Add(userRole);
                    }
                    else
                    {
                        //remove role
                        if (user.UserRoles.Where(cr => cr.Id == userRole.Id).Count() > 0)
                            user.UserRoles.Remove(userRole);
                    }
                }

                // The driver section's address and email replace the general ones only when they
                // are not blank. Its ID number is copied even when blank.
                if (model.IsTruckDriver)
                {
                    if (!model.DriverUserModel.Address1.IsNullOrWhiteSpace())
                    {
                        user.Address1 = model.DriverUserModel.Address1;
                    }

                    if (!model.DriverUserModel.Email.IsNullOrWhiteSpace())
                    {
                        user.Email = model.DriverUserModel.Email;
                    }

                    user.IDNumber = model.DriverUserModel.IDNumber;
                    // An existing driver record is patched field by field. Each field changes only
                    // when the posted value is set (text not blank, value not null or default), so
                    // blank inputs keep the stored values.
                    var driver = _driverService.GetDriverByUserId(user.Id);
                    if (driver != null)
                    {
                        if (!model.DriverUserModel.GenderId.IsNullOrDefault())
                        {
                            driver.GenderId = model.DriverUserModel.GenderId.Value;
                        }

                        if (!model.DriverUserModel.LicenceNumber.IsNullOrWhiteSpace())
                            driver.LicenceNumber = model.DriverUserModel.LicenceNumber;

                        if (!model.DriverUserModel.LicenceType.IsNullOrWhiteSpace())
                            driver.LicenceType = model.DriverUserModel.LicenceType;

                        if (!model.DriverUserModel.SRCType.IsNullOrWhiteSpace())
                            driver.SRCType = model.DriverUserModel.SRCType;

                        if (!model.DriverUserModel.SRCDate.IsNullOrDefault())
                            driver.SRCDate = model.DriverUserModel.SRCDate;

                        if (!model.DriverUserModel.PsychotechniqueDate.IsNullOrDefault())
                            driver.PsychotechniqueDate = model.DriverUserModel.PsychotechniqueDate;

                        if (!model.DriverUserModel.PsychotechniqueEndDate.IsNullOrDefault())
                            driver.PsychotechniqueEndDate = model.DriverUserModel.PsychotechniqueEndDate;

                        if (!model.DriverUserModel.BirthDate.IsNullOrDefault())
                            driver.Birthdate = model.DriverUserModel.BirthDate;

                        if (!model.DriverUserModel.RegistryNumber.IsNullOrWhiteSpace())
                            driver.RegistryNumber = model.DriverUserModel.RegistryNumber;

                        if (!model.DriverUserModel.DriverCheckInDate.IsNullOrDefault())
                            driver.DriverCheckInDate = model.DriverUserModel.DriverCheckInDate;

                        if (!model.DriverUserModel.DriverReleaseDate.IsNullOrDefault())
                            driver.DriverReleaseDate = model.DriverUserModel.DriverReleaseDate;

                        // The acting user is recorded as the last updater before the driver record
                        // is saved through its own service.
                        driver.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                        _driverService.UpdateDriver(driver);
                    }
                    else
                    {
                        // With no driver record yet, one is mapped from the driver section, linked
                        // by UserId and stamped with the acting user as creator.
                        driver = model.DriverUserModel.ToEntity<DriverUserModel, Driver>();
                        driver.UserId = user.Id;
                        driver.CreatedByUserId = _workContext.CurrentUser.Id;
                        _driverService.InsertDriver(driver);
                    }                    
                }

                // The user is saved after the driver service has written the driver record
                // separately.
                _userService.UpdateUser(user);

                _userActivityService.InsertActivity(SystemActivityLogTypes.EditUser.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.Users.Update"), user.GetFullName(), user.Id);

                SuccessNotification(_localizationService.GetResource("Web.Users.Update"));

                // Save-new goes to an empty Create form, not to another user's edit.
                if (continueNew)
                {
                    return RedirectToAction("Create");
                }

                if (_workContext.CurrentUser.IsSystemAdmin())
                    return RedirectToAction("List");

                return RedirectToAction("CompanyUsers");
            }

            // On failure the factory refills the posted model from the loaded user's context
            // before the form is redisplayed.
            _userModelFactory.PrepareUserModel(model, user, false,
                _workContext.CurrentUser.IsCompanyAdministrator());

            return View(model);
        }

        /// <summary>
        /// Shares the Edit URL; FormValueRequired routes only posts carrying a changepassword field
        /// here. Only a missing user is rejected; a soft-deleted one is not.
        /// </summary>
        [HttpPost]
        [ActionName("Edit")]
        [FormValueRequired("changepassword")]
        public ActionResult ChangePassword(UserModel model)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUsers)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            var user = _userService.GetUserById(model.Id);
            if (user == null)
                return RedirectToAction("List");

            if (!_workContext.CurrentUser.IsSystemAdmin())
            {
                if (_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers))
                {
                    if (user.CompanyId != _workContext.CurrentUser.CompanyId)
                        return RedirectToAction("CompanyUsers");
                }
            }

            //the driver's fields the edit form posts are not changed here, so their errors are removed as on Create and Edit
            foreach (var driverError in ModelState.Keys.Where(k => k.StartsWith("DriverUserModel")).ToList())
                ModelState.Remove(driverError);

            // If any other field in the post fails validation, nothing is changed and the redirect
            // below shows no message.
            if (ModelState.IsValid)
            {
                // The account is named by the stored email, not the posted one. The new password
                // is requested with the Encrypted format whatever format the user had.
                var changePasswordRequest = new ChangePasswordRequest(user.Email,
                    false, CaldeTec.Core.Domain.Users.PasswordFormat.Encrypted, model.Password);
                var changePasswordResult = _userRegistrationService.ChangePassword(changePasswordRequest);
                if (changePasswordResult.Success)
                {
                    SuccessNotification(_localizationService.GetResource("Web.Users.PasswordChanged"));

                    //activity log
                    _userActivityService.InsertActivity(SystemActivityLogTypes.UserPasswordChanged.SystemKeyword,
                        _localizationService.GetResource("ActivityLog.Users.PasswordChange"),user.GetFullName(),  user.Id);
                }
                else
                {
                    foreach (var changePasswordError in changePasswordResult.Errors)
                        ErrorNotification(changePasswordError, true);
                }
            }

            // Every outcome ends with a redirect back to the edit screen, where the notifications
            // appear.
            return RedirectToAction("Edit", new { id = user.Id });
        }

        /// <summary>
        /// Grid delete endpoint. It answers with the refreshed grid JSON from UserList or
        /// CompanyUserList, using the same grid command and list filters.
        /// </summary>
        [GridAction(EnableCustomBinding = true)]
        public ActionResult Delete(GridCommand command, int id, UserListModel listModel)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUsers)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            var user = _userService.GetUserById(id);
            if (user == null)
                return RedirectToAction("List");

            if (!_workContext.CurrentUser.IsSystemAdmin())
            {
                if (_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers))
                {
                    if (user.CompanyId != _workContext.CurrentUser.CompanyId)
                        return RedirectToAction("CompanyUsers");
                }
            }

            // A request to delete one's own account only reloads the grid, with no deletion and no
            // notification.
            if (user.Equals(_workContext.CurrentUser))
            {
                if (!_workContext.CurrentUser.IsSystemAdmin())
                    return CompanyUserList(command, listModel, null);

                return UserList(command, listModel, null);
            }

            // Other actions in this controller treat users flagged IsDeleted as missing.
            _userService.DeleteUser(user);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.DeleteUser.SystemKeyword,
                _localizationService.GetResource("ActivityLog.Users.Delete"), user.Id, user.Email);

            SuccessNotification(_localizationService.GetResource("Web.Users.Delete"));

            // Role ids are passed as null when refreshing, so the role filter of the grid is not
            // applied to the reloaded page.
            if (!_workContext.CurrentUser.IsSystemAdmin())
                return CompanyUserList(command, listModel, null);

            return UserList(command, listModel, null);
        }

        /// <summary>
        /// JSON delete used outside the grid. Success and message start as the no-access result and
        /// change only along the branches below.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            var success = false;
            var message = _localizationService.GetResource("web.common.no.access");
            if (_permissionService.Authorize(StandardPermissionProvider.ManageUsers) || _permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers))
            {
                var user = _userService.GetUserById(id);

                if (user != null)
                {
                    // Deletion happens only for a caller who is not a system admin, holds the
                    // company-users permission and targets a user of their own company. Any other
                    // caller who finds the user gets the not-your-company message.
                    if (!_workContext.CurrentUser.IsSystemAdmin()
                        && _permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)
                        && user.CompanyId == _workContext.CurrentUser.CompanyId)
                    {
                        _userService.DeleteUser(user);
                        success = true;
                        message = "";
                        //activity log
                        _userActivityService.InsertActivity(SystemActivityLogTypes.DeleteUser.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.Users.Delete"), user.Id, user.Email);
                    }
                    else message = "User does not belong to your company!";
                }
                else message = "No user found!";
            }

            // The JSON result always carries both fields, so the client can show the message
            // whenever success is false.
            return Json(new { success = success, message = message });
        }

        /// <summary>
        /// Read-only view with the same existence and company-scope checks as Edit GET, built by
        /// the same factory call.
        /// </summary>
        public ActionResult Detail(int id)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUsers)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            var user = _userService.GetUserById(id);
            if (user == null || user.IsDeleted)
                return RedirectToAction("List");

            if (!_workContext.CurrentUser.IsSystemAdmin())
            {
                if (_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers))
                {
                    if (user.CompanyId != _workContext.CurrentUser.CompanyId)
                        return RedirectToAction("CompanyUsers");
                }
            }

            var model = new UserModel();
            _userModelFactory.PrepareUserModel(model, user, false,
                _workContext.CurrentUser.IsCompanyAdministrator());

            return View(model);
        }
        //users of the same company
        public ActionResult CompanyUsers()
        {
            // Only the company-level permission opens this list. The factory is called with true
            // as its second argument, unlike List.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers))
                return AccessDeniedView();

            var model = new UserListModel();
            _userModelFactory.PrepareUserListModel(model, true);
            return View(model);
        }

        /// <summary>
        /// Without the permission this returns plain text containing the permission name, not an
        /// access-denied view.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyUserList(GridCommand command, UserListModel model,
            [ModelBinder(typeof(CommaSeparatedModelBinder))] int[] searchUserRoleIds)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCompanyUsers"));

            // Results are scoped to the caller's company. The ID-number filter is passed as null
            // and no sort is passed. Rows are ordered by full name in memory, so the order holds
            // within one page only.
            if (_workContext.CurrentUser.CompanyId.HasValue)
            {
                var users = _userService.GetAllUsers(
                    companyId: _workContext.CurrentUser.CompanyId,
                    createdFrom: model.SearchDateFrom,
                    createdTo: model.SearchDateTo,
                    userRoleIds: searchUserRoleIds,
                    email: model.SearchEmail,
                    firstName: model.SearchFirstName,
                    lastName: model.SearchLastName,
                    idNumber: default(string),
                    phone: model.SearchPhone,
                    isTruckDriver: !model.SearchIsTruckDriver.HasValue || model.SearchIsTruckDriver <= -1 ? (bool?)null : model.SearchIsTruckDriver == 1,
                    isMainContactPerson: !model.SearchIsMainContactPerson.HasValue || model.SearchIsMainContactPerson <= -1 ? (bool?)null : model.SearchIsMainContactPerson == 1,
                pageIndex: command.Page - 1,
                    pageSize: command.PageSize);

                var gridModel = new GridModel<UserModel>
                {
                    Data = users.Select(_userModelFactory.PrepareUserModelForList).OrderBy(x => x.FullName),
                    Total = users.TotalCount
                };

                return Json(gridModel);
            }
            // A caller with no company gets an ArgumentException instead of an empty grid.
            throw new ArgumentException("The user does not belong to a company!");
        }

        //allow the company administrators to administer their users
        public ActionResult CompanyRoles()
        {
            // The view loads its rows later through CompanyRolesList.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers))
                return AccessDeniedView();

            return View();
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyRolesList(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCompanyUsers"));

            // Roles are filtered by the caller's company id. All of them go out in one response
            // with Total equal to their count, so the grid command's paging is not applied.
            var allRoles = _userService.GetAllUserRoles(_workContext.CurrentUser.CompanyId, showHidden: true);

            var gridModel = new GridModel<UserRoleModel>
            {
                Data = allRoles.Select(x => x.ToModel<UserRole, UserRoleModel>()),
                Total = allRoles.Count()
            };

            return Json(gridModel);
        }

        /// <summary>
        /// The company restriction here answers with a not-found text instead of a redirect.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult ListActivityLog(GridCommand command, int userId)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUsers)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            //the log of a user that the user's detail screen shows
            var user = _userService.GetUserById(userId);
            if (user == null || (!_workContext.CurrentUser.IsSystemAdmin() && _permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)
                && user.CompanyId != _workContext.CurrentUser.CompanyId))
                return Content(_localizationService.GetResource("Web.Users.NotFound"));

            // Rows are selected by the user id and the grid page; the two nulls and the 0 are
            // passed as they are. Dates are formatted twice: "G" is the culture's general
            // short-date and long-time form, and "s" is the sortable ISO 8601 form.
            var activityLog = _userActivityService.GetAllActivities(null, null,
                userId, 0, command.Page - 1, command.PageSize);
            var gridModel = new GridModel<UserModel.ActivityLogModel>
            {
                Data = activityLog.Select(x => new UserModel.ActivityLogModel
                {
                    Id = x.Id,
                    ActivityLogTypeName = x.ActivityLogType.Name,
                    Comment = x.Comment,
                    CreatedOn = x.CreatedOn,
                    CreatedOnFormatted = x.CreatedOn.ToString("G"),
                    CreatedOnRelativeFormat = x.CreatedOn.ToString("s")
                }),
                Total = activityLog.TotalCount
            };

            return new JsonResult
            {
                Data = gridModel
            };
        }

        /// <summary>
        /// userId is optional; without it the caller's own transactions are listed.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyUserCreditTransactionList(GridCommand command, int? userId)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUsers)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            if (!userId.HasValue) userId = _workContext.CurrentUser.Id;

            //the transactions of a user that the user's detail screen shows
            var user = _userService.GetUserById(userId.Value);
            if (user == null || (!_workContext.CurrentUser.IsSystemAdmin() && _permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)
                && user.CompanyId != _workContext.CurrentUser.CompanyId))
                return Content(_localizationService.GetResource("Web.Users.NotFound"));

            // Only the first sort descriptor is used: its member name and its direction cast to
            // int. With no sort, these stay null and 0.
            string sortedColumn = null;
            int sortDirection = 0;
            if (command.SortDescriptors.Count > 0)
            {
                sortedColumn = command.SortDescriptors.FirstOrDefault().Member;
                sortDirection = (int)command.SortDescriptors.FirstOrDefault().SortDirection;
            }

            var transactions = _membershipService.GetAllUserCreditTransactions(
                userId.Value,
                sortColumn: sortedColumn,
                sortDirection: sortDirection,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize);
            var gridModel = new GridModel<UserCreditTransactionModel>
            {
                Data = transactions.Select(x => x.ToModel<UserCreditTransaction, UserCreditTransactionModel>()),
                Total = transactions.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Exports every user matching the list filters to one xlsx file, without paging. The
        /// ID-number, truck-driver and contact-person filters are not passed here.
        /// </summary>
        public ActionResult ExportExcelAll(UserListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUsers))
                return AccessDeniedView();

            var users = _userService.GetAllUsers(createdFrom: model.SearchDateFrom,
                createdTo: model.SearchDateTo,
                userRoleIds: model.SearchUserRoleIds,
                email: model.SearchEmail,
                firstName: model.SearchFirstName,
                lastName: model.SearchLastName,
                phone: model.SearchPhone);

            byte[] bytes;
            // The workbook is written into a memory stream, and its bytes are copied out before
            // the stream is disposed.
            using (var stream = new MemoryStream())
            {
                _exportManager.ExportUsersToXlsx(stream, users);
                bytes = stream.ToArray();
            }
            return File(bytes, "text/xls", "users.xlsx");
        }

        /// <summary>
        /// selectedIds is a comma-separated id list with empty entries dropped; "3,,7" gives ids 3
        /// and 7. A non-numeric entry makes Convert.ToInt32 throw FormatException. A null list
        /// exports a sheet with no users.
        /// </summary>
        public ActionResult ExportExcelSelected(string selectedIds)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUsers))
                return AccessDeniedView();

            var users = new List<User>();
            if (selectedIds != null)
            {
                var ids = selectedIds
                    .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => Convert.ToInt32(x))
                    .ToArray();
                users.AddRange(_userService.GetUsersByIds(ids));
            }

            byte[] bytes;
            using (var stream = new MemoryStream())
            {
                _exportManager.ExportUsersToXlsx(stream, users);
                bytes = stream.ToArray();
            }
            return File(bytes, "text/xls", "users.xlsx");
        }

        /// <summary>
        /// The first load gets all roles, hidden ones included, as a grid model passed straight to
        /// the view. RoleList serves later refreshes.
        /// </summary>
        public ActionResult Roles()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUserRoles))
                return AccessDeniedView();

            var allRoles = _userService.GetAllUserRoles(showHidden: true);

            var gridModel = new GridModel<UserRoleModel>
            {
                Data = allRoles.Select(x => x.ToModel<UserRole, UserRoleModel>()),
                Total = allRoles.Count()
            };

            return View(gridModel);
        }

        /// <summary>
        /// Returns the same full role list as Roles, as JSON and without paging.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult RoleList(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUserRoles))
                return AccessDeniedView();

            var allRoles = _userService.GetAllUserRoles(showHidden: true);

            var gridModel = new GridModel<UserRoleModel>
            {
                Data = allRoles.Select(x => x.ToModel<UserRole, UserRoleModel>()),
                Total = allRoles.Count()
            };

            return new JsonResult
            {
                Data = gridModel
            };
        }

        /// <summary>
        /// Active is preset. Only company administrators get the factory preparation; other callers
        /// get the bare model.
        /// </summary>
        public ActionResult RoleCreate()
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUserRoles)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            var model = new UserRoleModel() { Active = true };

            if (_workContext.CurrentUser.IsCompanyAdministrator())
            {
                _userModelFactory.PrepareUserRoleModel(model, null);
            }
            return View(model);
        }

        [HttpPost]
        public ActionResult RoleCreate(UserRoleModel model, FormCollection form)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUserRoles)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            // For company administrators, the system name is derived from the name through
            // GetSeName before validation, replacing any posted system name.
            if (_workContext.CurrentUser.IsCompanyAdministrator())
            {
                model.SystemName = model.Name.GetSeName();
            }

            if (ModelState.IsValid)
            {
                // The new role belongs to the creator's company, which is null for a user without
                // one. It receives the SystemAccess permission record in every case.
                var userRole = model.ToEntity<UserRoleModel, UserRole>();
                userRole.CompanyId = _workContext.CurrentUser.CompanyId;

                userRole.PermissionRecords.Add(_permissionService.GetPermissionRecordBySystemName(StandardPermissionProvider.SystemAccess.SystemName));

                _userService.InsertUserRole(userRole);

                if (_workContext.CurrentUser.IsCompanyAdministrator())
                {
                    // Permission checkboxes post under "allow_<roleId>". A new role has no id yet,
                    // so its boxes use 0: "allow_0" = "A,B" grants permissions A and B.
                    var permissionRecordsKey = "allow_0"; //the value 0 is used to add a new user role
                    var rolePermissionRecordSystemNames = form[permissionRecordsKey] != null
                        ? form[permissionRecordsKey].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList()
                        : new List<string>();
                    // Only permission records visible to the caller's administrator kinds are
                    // candidates. Each visibility flag is true when the caller is that kind of
                    // administrator and null otherwise. Each matching record gets the role and is
                    // saved on its own.
                    var allPermissionRecords = _permissionService.GetAllPermissionRecords(
                        isVisibleToBroker: _workContext.CurrentUser.IsBrokerAdministrator() ? true : (bool?)null, isVisibleToCarrier: _workContext.CurrentUser.IsLogisticsCarrierAdministrator() ? true : (bool?)null, isVisibleToShipper: _workContext.CurrentUser.IsShipperAdministrator() ? true : (bool?)null);

                    foreach (var permissionRecord in allPermissionRecords)
                        if (rolePermissionRecordSystemNames.Contains(permissionRecord.SystemName))
                        {
                            permissionRecord.UserRoles.Add(userRole);
                            _permissionService.UpdatePermissionRecord(permissionRecord);
                        }
                }

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.AddNewUserRole.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.UserRoles.Insert"), userRole.Name);

                SuccessNotification(_localizationService.GetResource("Web.Users.Roles.Inserted"));

                // System admins return to the global role list, and everyone else to the company
                // role list.
                return RedirectToAction(_workContext.CurrentUser.IsSystemAdmin() ? "Roles" : "CompanyRoles");
            }

            if (_workContext.CurrentUser.IsCompanyAdministrator())
            {
                _userModelFactory.PrepareUserRoleModel(model, null);
            }
            return View(model);
        }

        /// <summary>
        /// Callers without ManageUserRoles may open only their own company's roles. Any other id
        /// sends them back to the role list that suits them.
        /// </summary>
        public ActionResult RoleEdit(int id)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUserRoles)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            var userRole = _userService.GetUserRoleById(id);
            if (userRole == null || (!_permissionService.Authorize(StandardPermissionProvider.ManageUserRoles) && userRole.CompanyId != _workContext.CurrentUser.CompanyId))
            //no role found with the specified id (without the user roles permission, among the own company's roles)
            return RedirectToAction(_workContext.CurrentUser.IsSystemAdmin() ? "Roles" : "CompanyRoles");

            var model = userRole.ToModel<UserRole, UserRoleModel>();

            if (_workContext.CurrentUser.IsCompanyAdministrator())
            {
                _userModelFactory.PrepareUserRoleModel(model, userRole);
            }
            return View(model);
        }

        [HttpPost]
        public ActionResult RoleEdit(UserRoleModel model, FormCollection form)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUserRoles)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            // The guard from the GET is repeated because the posted id is the one that is saved.
            var userRole = _userService.GetUserRoleById(model.Id);
            if (userRole == null || (!_permissionService.Authorize(StandardPermissionProvider.ManageUserRoles) && userRole.CompanyId != _workContext.CurrentUser.CompanyId))
            //No user role found with the specified id (without the user roles permission, among the own company's roles)
            return RedirectToAction(_workContext.CurrentUser.IsSystemAdmin() ? "Roles" : "CompanyRoles");

            if (ModelState.IsValid)
            {
                // System roles must stay active and keep their system name, compared
                // case-insensitively. Breaking either rule throws AppException instead of adding a
                // model error.
                if (userRole.IsSystemRole && !model.Active)
                    throw new AppException(_localizationService.GetResource("Web.Users.Roles.SystemRole.NotBeEdited"));

                if (userRole.IsSystemRole && !userRole.SystemName.Equals(model.SystemName, StringComparison.InvariantCultureIgnoreCase))
                    throw new AppException(_localizationService.GetResource("Web.Users.Roles.SystemRole.NotBeEdited"));

                // The model is mapped onto the loaded entity instead of a new one, and the result
                // is saved.
                userRole = model.ToEntity(userRole);
                _userService.UpdateUserRole(userRole);

                if (_workContext.CurrentUser.IsCompanyAdministrator())
                {
                    // The key uses the role's own id, so role 12 reads "allow_12". Visible records
                    // in the posted list gain the role if they lack it, and visible records not in
                    // it lose the role. Records outside the caller's visibility are left as they
                    // are.
                    var permissionRecordsKey = "allow_" + model.Id;
                    var rolePermissionRecordSystemNames = form[permissionRecordsKey] != null
                        ? form[permissionRecordsKey].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList()
                        : new List<string>();
                    var allPermissionRecords = _permissionService.GetAllPermissionRecords(
                        isVisibleToBroker: _workContext.CurrentUser.IsBrokerAdministrator() ? true : (bool?)null, isVisibleToCarrier: _workContext.CurrentUser.IsLogisticsCarrierAdministrator() ? true : (bool?)null, isVisibleToShipper: _workContext.CurrentUser.IsShipperAdministrator() ? true : (bool?)null);

                    foreach (var permissionRecord in allPermissionRecords)
                        if (rolePermissionRecordSystemNames.Contains(permissionRecord.SystemName))
                        {
                            if (permissionRecord.UserRoles.FirstOrDefault(x => x.Id == model.Id) == null)
                            {
                                permissionRecord.UserRoles.Add(userRole);
                                _permissionService.UpdatePermissionRecord(permissionRecord);
                            }

                        }
                        else
                        {
                            if (permissionRecord.UserRoles.FirstOrDefault(x => x.Id == model.Id) != null)
                            {
                                permissionRecord.UserRoles.Remove(userRole);
                                _permissionService.UpdatePermissionRecord(permissionRecord);
                            }
                        }

                    // SystemAccess is added back after the sync, which would have removed it if
                    // its box was unchecked. The role is then saved again.
                    userRole.PermissionRecords.Add(_permissionService.GetPermissionRecordBySystemName(StandardPermissionProvider.SystemAccess.SystemName));
                    _userService.UpdateUserRole(userRole);
                }

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.EditUserRole.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.UserRoles.Updated"), userRole.Name);

                SuccessNotification(_localizationService.GetResource("Web.Users.Roles.Updated"));
                return RedirectToAction(_workContext.CurrentUser.IsSystemAdmin() ? "Roles" : "CompanyRoles");
            }

            if (_workContext.CurrentUser.IsCompanyAdministrator())
            {
                _userModelFactory.PrepareUserRoleModel(model, userRole);
            }
            return View(model);
        }

        /// <summary>
        /// A role still held by any user is not deleted; the check fetches users with that role and
        /// looks only at the first. After a deletion, callers who are neither system admin nor
        /// operational get CompanyRolesList, and all others get RoleList.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult RoleDelete(GridCommand command, int id)
        {
            if ((!_permissionService.Authorize(StandardPermissionProvider.ManageUserRoles)) && (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers)))
                return AccessDeniedView();

            var userRole = _userService.GetUserRoleById(id);
            //without the user roles permission only the roles of the user's own company are there to delete
            if (userRole == null || (!_permissionService.Authorize(StandardPermissionProvider.ManageUserRoles) && userRole.CompanyId != _workContext.CurrentUser.CompanyId))
                return Content(_localizationService.GetResource("Web.UserRoles.NotFound"));

            // When a user still holds the role, the text response replaces the grid refresh.
            if (_userService.GetAllUsers(userRoleIds: new int[] { userRole.Id }).FirstOrDefault() == null)
            {
                // The name is kept before deletion for the activity log entry.
                var userRoleName = userRole.Name;
                _userService.DeleteUserRole(userRole);

                _userActivityService.InsertActivity(SystemActivityLogTypes.DeleteUserRole.SystemKeyword,
                   _localizationService.GetResource("ActivityLog.UserRoles.Deleted"), userRoleName);

                SuccessNotification(_localizationService.GetResource("Web.Users.Roles.Deleted"));
            }
            else
                return Content(_localizationService.GetResource("Web.UserRoles.User.Exists.With.Role"));

            if (!_workContext.CurrentUser.IsSystemAdmin() && !_workContext.CurrentUser.IsOperational())
                return CompanyRolesList(command);

            return RoleList(command);
        }

        /// <summary>
        /// JSON version of RoleDelete with the same scoping and in-use check. It reports success
        /// and a message instead of a grid.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteRoleItem(int id)
        {
            var success = false;
            var message = _localizationService.GetResource("web.common.no.access");
            if (_permissionService.Authorize(StandardPermissionProvider.ManageUserRoles) || _permissionService.Authorize(StandardPermissionProvider.ManageCompanyUsers))
            {
                var userRole = _userService.GetUserRoleById(id);

                //without the user roles permission only the roles of the user's own company are there to delete
                if (userRole != null && (_permissionService.Authorize(StandardPermissionProvider.ManageUserRoles) || userRole.CompanyId == _workContext.CurrentUser.CompanyId))
                {
                    // The same in-use test as RoleDelete: one user with the role is enough to
                    // refuse.
                    if (_userService.GetAllUsers(userRoleIds: new int[] { userRole.Id }).FirstOrDefault() == null)
                    {
                        var userRoleName = userRole.Name;
                        _userService.DeleteUserRole(userRole);
                        success = true;
                        message = "";
                        _userActivityService.InsertActivity(SystemActivityLogTypes.DeleteUserRole.SystemKeyword,
                           _localizationService.GetResource("ActivityLog.UserRoles.Deleted"), userRoleName);
                    }
                    else message = _localizationService.GetResource("Web.UserRoles.User.Exists.With.Role");
                }
                else message = _localizationService.GetResource("Web.UserRoles.NotFound");
            }
            return Json(new { success = success, message = message });
        }
        /// <summary>
        /// Builds a matrix of every permission record against every role that is not hidden.
        /// Allowed maps a permission's system name to role id to a flag; Allowed["X"][5] is true
        /// when role 5 is in record X's role list.
        /// </summary>
        public ActionResult Acl()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();

            var model = new PermissionMappingModel();
            var permissionRecords = _permissionService.GetAllPermissionRecords();
            var userRoles = _userService.GetAllUserRoles(showHidden: false);
            foreach (var pr in permissionRecords)
            {
                model.AvailablePermissions.Add(new PermissionRecordModel
                {
                    Name = pr.Name,
                    SystemName = pr.SystemName
                });
            }
            foreach (var cr in userRoles)
            {
                model.AvailableUserRoles.Add(new UserRoleModel
                {
                    Id = cr.Id,
                    Name = cr.Name
                });
            }

            foreach (var pr in permissionRecords)
                foreach (var cr in userRoles)
                {
                    bool allowed = pr.UserRoles.Count(x => x.Id == cr.Id) > 0;
                    // The inner dictionary is created the first time a system name is seen, so
                    // every record gets one entry per listed role.
                    if (!model.Allowed.ContainsKey(pr.SystemName))
                        model.Allowed[pr.SystemName] = new Dictionary<int, bool>();
                    model.Allowed[pr.SystemName][cr.Id] = allowed;
                }

            return View(model);
        }

        /// <summary>
        /// Reads back the Acl form: for each role that is not hidden, "allow_&lt;roleId&gt;" lists
        /// the checked permission system names. Hidden roles are not in the loop, so their
        /// permissions stay unchanged.
        /// </summary>
        [HttpPost, ActionName("Acl")]
        public ActionResult AclSave(FormCollection form)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageAcl))
                return AccessDeniedView();

            var permissionRecords = _permissionService.GetAllPermissionRecords();
            var userRoles = _userService.GetAllUserRoles(showHidden: false);

            foreach (var cr in userRoles)
            {
                string formKey = "allow_" + cr.Id;
                // System names in this list are granted to the role, and those absent are revoked.
                // A record is changed and saved only when its membership actually differs.
                var permissionRecordSystemNamesToRestrict = form[formKey] != null
                    ? form[formKey].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList()
                    : new List<string>();

                foreach (var pr in permissionRecords)
                {
                    if (permissionRecordSystemNamesToRestrict.Contains(pr.SystemName))
                    {
                        if (pr.UserRoles.FirstOrDefault(x => x.Id == cr.Id) == null)
                        {
                            pr.UserRoles.Add(cr);
                            _permissionService.UpdatePermissionRecord(pr);
                        }

                    }
                    else
                    {
                        if (pr.UserRoles.FirstOrDefault(x => x.Id == cr.Id) != null)
                        {
                            pr.UserRoles.Remove(cr);
                            _permissionService.UpdatePermissionRecord(pr);
                        }
                    }
                }
            }
            SuccessNotification(_localizationService.GetResource("Web.Users.Acl.Updated"));
            return RedirectToAction("Acl");
        }

        /// <summary>
        /// Dropdown source of users who hold any role other than Driver, so a user with both a
        /// driver role and another role is still listed. The Driver role must exist, or reading its
        /// Id throws. GET is allowed explicitly because JsonResult refuses GET by default.
        /// </summary>
        public JsonResult AllUsers(string label, int selectedId)
        {
            int driverRoleId = _userService.GetUserRoleBySystemName(SystemUserRoleNames.Driver).Id;
            var users = _userService.GetAllUserRoles(showHidden: true).Where(x => x.Id != driverRoleId).Select(x => x.Id);
            var usersList = _userService.GetAllUsers(userRoleIds: users.ToArray()).Select(x => new SelectWrapperItem { id = x.Id, text = x.GetFullName(), selected = x.Id == selectedId }).ToList();
            // The placeholder with id 0 and the caller's label goes first, ahead of the users.
            usersList.Insert(0, new SelectWrapperItem { id = 0, text = label });
            return new JsonResult { Data = usersList, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// The id-0 placeholder is added only when label has a value. Ids are sent as strings, and
        /// selected marks the role matching selectedId.
        /// </summary>
        public JsonResult AllUserRoles(string label, int selectedId)
        {
            var userRoles = _userService.GetAllUserRoles(showHidden: true);
            if (label.HasValue()) userRoles.Insert(0, new UserRole { Name = label, Id = 0 });
            var userRolesList = userRoles
                .Select(c => new
                {
                    id = c.Id.ToString(),
                    name = c.Name,
                    selected = c.Id == selectedId
                });

            return new JsonResult { Data = userRolesList.ToList(), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Drivers here are users flagged IsTruckDriver who also hold the Driver role. An id-0
        /// entry with the label is placed first.
        /// </summary>
        public JsonResult AllDriverUsers(string label, int selectedId)
        {
            int driverRoleId = _userService.GetUserRoleBySystemName(SystemUserRoleNames.Driver).Id;
            var users = _userService.GetAllUsers(isTruckDriver: true, userRoleIds: new int[] { driverRoleId }).Select(x => new SelectWrapperItem { id = x.Id, text = x.GetFullName(), selected = x.Id == selectedId }).ToList();
            users.Insert(0, new SelectWrapperItem { id = 0, text = label });
            return new JsonResult { Data = users, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Lists the users of one role under a localized choose entry, with no selection flag.
        /// </summary>
        public JsonResult GetRoleUsers(int roleId)
        {
            int[] rolesIds = new int[] { roleId };
            var users = _userService.GetAllUsers(userRoleIds: rolesIds).Select(x => new SelectWrapperItem { id = x.Id, text = x.GetFullName() }).ToList();
            users.Insert(0, new SelectWrapperItem { id = 0, text = _localizationService.GetResource("Web.Common.Choose") });
            return new JsonResult { Data = users, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// The credit count is 0 when the caller has no company.
        /// </summary>
        public JsonResult GetCurrentCredit()
        {
            int currentAmount = 0;
            if (_workContext.CurrentUser.Company != null)
            {
                currentAmount = _workContext.CurrentUser.Company.CurrentCredits;
            }
            return Json(new { currentAmount = currentAmount }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Counts the caller's inbox messages not yet seen by the receiver.
        /// </summary>
        public JsonResult GetCurrentNotificationCount()
        {
            var unreadMessageCount = _userMessageService.GetUserInbox(_workContext.CurrentUser.Id, seenByReceiver: false).Count;
            return Json(new { count = unreadMessageCount }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Quick driver creation, gated by the current-accounts permission. A user with the same ID
        /// number blocks it only when that user is in the caller's company and not deleted;
        /// otherwise a new user is created in the caller's company.
        /// </summary>
        [HttpPost]
        public JsonResult InsertDriverUser(UserModel userModel, DriverUserModel driverModel)
        {
            var success = false;
            var message = _localizationService.GetResource("web.common.no.access");
            int userId = 0;
            if (_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
            {
                var user = _userService.GetUserByIDNumber(userModel.IDNumber);
                if (user == null || user.CompanyId != _workContext.CurrentUser.CompanyId || user.IsDeleted)
                {
                    // New driver users are active and get no password here. Names are title-cased
                    // as in Create, and MobilePhone is taken as posted rather than in the
                    // formatted form Create uses.
                    var cultureInfo = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture).TextInfo;
                    user = new User
                    {
                        CompanyId = _workContext.CurrentUser.CompanyId,
                        IsPasswordChanged = false,
                        IsActive = true,
                        IsDeleted = false,
                        IsSystemAccount = false,
                        UserAddedDate = DateTime.Now,
                        AddedByUserId = _workContext.CurrentUser.Id,
                        LastActivityDate = DateTime.Now,
                        IsMainContactPerson = false,
                        IsTruckDriver = true,
                        IDNumber = userModel.IDNumber,
                        FirstName = cultureInfo.ToTitleCase(userModel.FirstName.ToLower()),
                        LastName = cultureInfo.ToTitleCase(userModel.LastName.ToLower()),
                        MobilePhone = userModel.MobilePhone,
                        Email = userModel.Email,
                        Address1 = userModel.Address1
                    };
                    // User insert, activity log and driver insert share one try block. If a step
                    // throws after the user was saved, that user is deleted again and the
                    // exception message is returned.
                    try
                    {
                        var userRole = _userService.GetUserRoleBySystemName(SystemUserRoleNames.Driver);
                        if (userRole != null)
                        {
                            user.UserRoles.Add(userRole);
                        }
                        _userService.InsertUser(user);
                        _userActivityService.InsertActivity(SystemActivityLogTypes.AddNewUser.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.Users.Insert"), user.GetFullName(), user.Id);
                        var driver = driverModel.ToEntity<DriverUserModel, Driver>();
                        driver.UserId = user.Id;
                        driver.CreatedByUserId = _workContext.CurrentUser.Id;
                        _driverService.InsertDriver(driver);
                        success = true;
                        message = "";
                        // userId stays 0 on every failure path, so the response's id is non-zero
                        // only after a complete insert.
                        userId = user.Id;
                    }
                    catch (Exception ex)
                    {
                        //user insert was executed
                        if (_userService.GetUserById(user.Id) != null)
                        {
                            _userService.DeleteUser(user);
                        }
                        message = ex.Message;
                    }
                }
                else
                {
                    // The duplicate message names the existing user in the caller's company.
                    message = String.Format(_localizationService.GetResource("Web.Users.Fields.IDNumber.Exists"), user.GetFullName());
                }
            }
            return Json(new { success, message, userId = userId });
        }

        /// <summary>
        /// Either the vehicles or the orders permission is enough. Non-admins see only drivers
        /// whose user belongs to their company.
        /// </summary>
        [HttpPost]
        public JsonResult GetDriverInfo(int userid)
        {
            bool success = false;
            string message = string.Empty;
            var driverModel = new DriverUserModel();
            //the driver box of the vehicle and order screens, for the drivers of the user's own company
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles) && !_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders))
                return Json(new { success = success, message = _localizationService.GetResource("web.common.no.access"), driverModel = driverModel });

            var driver = _driverService.GetDriverByUserId(userid);
            if (driver != null && (_workContext.CurrentUser.IsSystemAdmin() || driver.User.CompanyId == _workContext.CurrentUser.CompanyId))
            {
                driverModel = driver.ToModel<Driver, DriverUserModel>();
                success = true;
            }
            else
            {
                // A missing driver and a driver from another company get the same not-found
                // message, together with an empty driver model.
                message = _localizationService.GetResource("Web.Users.NotFound.Or.NotDriver");
            }
            return Json(new { success = success, message = message, driverModel = driverModel });
        }
        #endregion
    }
}
