/*
 * Serves the company management pages: listing, registering, editing, approving and blocking
 * companies, and handling the transportation licenses each company must upload. Page actions check
 * a permission or role, load entities through the company, user, membership and transport
 * services, map them to view models and return a view. Grid actions return paged JSON built from a
 * Telerik GridCommand, whose one-based Page becomes a zero-based page index. The controller keeps
 * no state of its own beyond the injected services and the work context. The work context's
 * current user decides access and scoping, and its working language sets text casing and the
 * language of outgoing mail. Status-changing actions save the entity first, then log the activity
 * and send mail or internal messages, and they answer with a small JSON object holding valid and
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Xml.Schema;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Data;
using CaldeTec.Services.Common;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Membership;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Services.Transport;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Framework.Security;
using CaldeTec.Web.Framework.Security.Captcha;
using CaldeTec.Web.Framework.Security.Honeypot;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Membership;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequestBiddings;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.UserManagement;
using Telerik.Web.Mvc;
using ICompanyModelFactory = CaldeTec.Web.Factories.Abstract.ICompanyModelFactory;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Kullanici sirket controller'i
    /// </summary>
    public partial class CompanyController : BaseSystemController
    {
        #region Fields

        /// <summary>
        /// Main store for companies, categories, blacklists and company licenses. Almost every
        /// action reads or writes through it. Its GetAllCompanies result is used both as a paged
        /// list carrying TotalCount and as a plain list that items can be inserted into.
        /// </summary>
        readonly ICompanyService _companyService;
        /// <summary>
        /// Fills the list, detail, info and finder models with the lookup data their views need.
        /// Actions call it after mapping an entity, so the view gets its dropdown options as well
        /// as the entity's values.
        /// </summary>
        readonly ICompanyModelFactory _companyModelFactory;
        /// <summary>
        /// Injected with the other services and kept for this controller.
        /// </summary>
        readonly ITransportationLicenseService _transportationLicenseService;
        /// <summary>
        /// Checked at the top of most actions. Grid actions answer a failed check with a localized
        /// text naming the missing permission. Page actions answer with the access denied view.
        /// </summary>
        readonly IPermissionService _permissionService;
        /// <summary>
        /// Writes an activity log entry after company updates, activations, blocking and
        /// destination inserts, always with the company or destination name as the argument.
        /// </summary>
        readonly IUserActivityService _userActivityService;
        /// <summary>
        /// Resolves every user-facing text, error and message key used here. Some keys are built at
        /// run time by appending Approved or Rejected.
        /// </summary>
        readonly CaldeTec.Services.Localization.ILocalizationService _localizationService;
        /// <summary>
        /// Gives the current user, whose company and roles scope many queries. Also gives the
        /// working language, whose culture drives title casing and whose id picks the language of
        /// outgoing mail.
        /// </summary>
        readonly CaldeTec.Core.IWorkContext _workContext;
        /// <summary>
        /// Sends the internal system messages that tell reviewers about new uploads and tell
        /// company administrators about review results.
        /// </summary>
        readonly IUserMessageService _userMessageService;
        readonly IUserService _userService;
        /// <summary>
        /// Sends the welcome, approval and rejection mails. The welcome mail is the only place the
        /// generated password leaves the controller in plain form.
        /// </summary>
        readonly IWorkflowMessageService _workflowMessageService;
        /// <summary>
        /// Used only to delete the document of a rejected license.
        /// </summary>
        readonly IDocumentService _documentService;
        readonly ITransportRequestService _transportRequestService;
        readonly ITransportRequestBiddingService _transportRequestBiddingService;
        /// <summary>
        /// Completes each bidding model from its transport request in the company biddings grid.
        /// </summary>
        readonly CaldeTec.Web.Factories.Abstract.ITransportRequestBiddingModelFactory _transportRequestBiddingModelFactory;
        readonly ITransportOrderService _transportOrderService;
        readonly ITransportVehicleService _transportVehicleService;
        readonly ITransportDestinationService _transportDestinationService;
        /// <summary>
        /// Rebuilds registration options and maps users for the company users grid.
        /// </summary>
        readonly IUserModelFactory _userModelFactory;

        /// <summary>
        /// Supplies membership packages and credit transactions. The first active package is
        /// preselected on registration, and its credits go to new non-shipper companies.
        /// </summary>
        readonly IMembershipService _membershipService;

        /// <summary>
        /// Stores extra key/value data on users and companies outside the entity tables. Here that
        /// means the four sales transaction values and the remember-last-bidding flag.
        /// </summary>
        readonly Services.Common.IGenericAttributeService _genericAttributeService;
        /// <summary>
        /// Generates the random eight-character first password for users created on registration.
        /// </summary>
        readonly IStringHelper _stringHelper;
        /// <summary>
        /// Encrypts the new user's password and the company's UETDS password before they are
        /// stored.
        /// </summary>
        private readonly Services.Security.IEncryptionService _encryptionService;
        /// <summary>
        /// Provides the preselected country that new companies and their first destination are
        /// placed in.
        /// </summary>
        private readonly ICountryService _countryService;
        private readonly ICityTownService _cityTownService;
        /// <summary>
        /// Finds the store destination type that is given to the default destination of a new
        /// company.
        /// </summary>
        private readonly ITransportDestinationTypeService _transportDestinationTypeService;

        #endregion

        #region Public

        #region Data

        /// <summary>
        /// Read only by the registration post. There a failed captcha counts only when captcha is
        /// enabled and also shown on the registration page.
        /// </summary>
        readonly CaptchaSettings _captchaSettings;

        #endregion

        #region Ctor

        /// <summary>
        /// Takes every collaborator by constructor injection and only stores them. No work is done
        /// here, so building the controller touches no data.
        /// </summary>
        public CompanyController(ICompanyService companyService,
            ICompanyModelFactory companyModelFactory,
            ITransportationLicenseService transportationLicenseService,
            IPermissionService permissionService,
            IUserActivityService userActivityService,
            CaldeTec.Services.Localization.ILocalizationService localizationService,
            CaldeTec.Core.IWorkContext workContext,
            IUserMessageService userMessageService,
            IUserService userService,
            IWorkflowMessageService workflowMessageService,
            IDocumentService documentService,
            ITransportRequestService transportRequestService,
            ITransportRequestBiddingService transportRequestBiddingService,
            ITransportRequestBiddingModelFactory transportRequestBiddingModelFactory,
            ITransportOrderService transportOrderService,
            ITransportVehicleService transportVehicleService,
            ITransportDestinationService transportDestinationService, IUserModelFactory userModelFactory,
            IMembershipService membershipService,
            IGenericAttributeService genericAttributeService, IStringHelper stringHelper, IEncryptionService encryptionService, ICountryService countryService, ICityTownService cityTownService, CaptchaSettings captchaSettings,
            ITransportDestinationTypeService transportDestinationTypeService)
        {
            _companyService = companyService;
            _transportDestinationTypeService = transportDestinationTypeService;
            _companyModelFactory = companyModelFactory;
            _transportationLicenseService = transportationLicenseService;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
            _workContext = workContext;
            _userMessageService = userMessageService;
            _userService = userService;
            _workflowMessageService = workflowMessageService;
            _documentService = documentService;
            _transportRequestService = transportRequestService;
            _transportRequestBiddingService = transportRequestBiddingService;
            _transportRequestBiddingModelFactory = transportRequestBiddingModelFactory;
            _transportOrderService = transportOrderService;
            _transportVehicleService = transportVehicleService;
            _transportDestinationService = transportDestinationService;
            _userModelFactory = userModelFactory;
            _membershipService = membershipService;
            _genericAttributeService = genericAttributeService;
            _stringHelper = stringHelper;
            _genericAttributeService = genericAttributeService;
            _encryptionService = encryptionService;
            _countryService = countryService;
            _cityTownService = cityTownService;

            _captchaSettings = captchaSettings;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Kullanici sirket listesi
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            // The company list is the landing page, so the bare controller route forwards there.
            return RedirectToAction("List");
        }

        /// <summary>
        /// Kullanici sirker listesi json verisi
        /// </summary>
        /// <param name="command"></param>
        /// <param name="model"></param>
        /// <param name="companyStatus"></param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyList(GridCommand command, CompanyTransportationLicensesListModel model,
            CompanyStatus companyStatus = CompanyStatus.Pending)
        {
            // This grid feeds the license upload review screen, so it is guarded by the upload
            // management permission rather than the general company permission.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyTransportationLicenseUploads))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    nameof(StandardPermissionProvider.ManageCompanyTransportationLicenseUploads)));
            // The status defaults to Pending when the request gives none. The grid's one-based
            // Page becomes the zero-based index, so page 1 asks the service for index 0, and page
            // 3 with size 20 for index 2.
            var query = _companyService.GetAllCompanies(model.SearchCompanyId, documentApprovalStatusId: model.SearchApprovalStatusId, companyStatus: companyStatus, pageIndex: command.Page - 1, pageSize: command.PageSize);

            // Copies the registering user's phone, e-mail and added date onto the nested model by
            // hand. It also counts each company's licenses still in Pending review, so reviewers
            // can spot companies that need attention.
            var items = query.Select(x =>
            {
                var m = x.ToModel<Company, CompanyModel>();
                m.RegisteredByUserModel.MobilePhone = x.RegisteredByUser.MobilePhone;
                m.RegisteredByUserModel.Email = x.RegisteredByUser.Email;
                m.RegisteredByUserModel.UserAddedDate = x.RegisteredByUser.UserAddedDate;
                m.PendingLicenseCount = x.CompanyTransportationLicenses.Where(y => y.ApprovalStatus == DocumentApprovalStatus.Pending).Count();
                return m;
            });
            // Ordering runs after the service has already paged the query, so it arranges only the
            // rows of the current page. Companies with more pending licenses come first and ties
            // are broken by name. Total still reports the full count from the service.
            GridModel gridModel = new GridModel<CompanyModel>
            {
                Data = items.OrderByDescending(x=>x.PendingLicenseCount).ThenBy(x=>x.CompanyName),
                Total = query.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Kullanici sirket listeleme sayfasini getirir
        /// </summary>
        /// <returns></returns>
        public ActionResult List()
        {
            // Both the list page and its grid require the company management permission. Without
            // it the page shows the access denied view.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanies))
                return AccessDeniedView();
            // The factory fills the empty model with the search options the list view offers, such
            // as categories.
            var companyListModel = new CompanyListModel();
            _companyModelFactory.PrepareCompanyListModel(companyListModel);
            return View(companyListModel);
        }

        /// <summary>
        /// Kullanici sirket listesi json verisi
        /// </summary>
        /// <param name="command"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyDataList(GridCommand command, CompanyListModel model)
        {
            // A failed check returns a localized text naming the permission, because a grid
            // request expects data rather than a page.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanies))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageCompanies)));

            // Only approved companies appear in this grid. Pending and rejected ones are served by
            // CompanyList, which takes a status. The name and category come from the search fields
            // of the posted model.
            var query = _companyService.GetAllCompanies(companyName: model.SearchCompanyName,
                companyCategoryId: model.SearchCompanyCategoryId,
                companyStatus: CompanyStatus.Approved,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize);

            // Uses the same contact copying as CompanyList, without the pending count and without
            // reordering, so rows keep the order the service returns.
            GridModel gridModel = new GridModel<CompanyModel>
            {
                Data = query.Select(x =>
                {
                    var m = x.ToModel<Company, CompanyModel>();
                    m.RegisteredByUserModel.MobilePhone = x.RegisteredByUser.MobilePhone;
                    m.RegisteredByUserModel.Email = x.RegisteredByUser.Email;
                    m.RegisteredByUserModel.UserAddedDate = x.RegisteredByUser.UserAddedDate;
                    return m;
                }),

                Total = query.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Kullanici Kaydi Yapma Sayfasi
        /// </summary>
        /// <returns></returns>
        public ActionResult Create()
        {
            // Prepares an empty registration form for staff who create a company on someone else's
            // behalf.
            var model = new RegisterModel();

            //default paket guncelleme
            var membershipPackage = _membershipService.GetAllMembershipPackages(null, null, null, 0, showActiveOnly: true).FirstOrDefault();
            // The first active package returned by the service becomes the preselected one. With
            // no active package the selection stays at its default.
            if (membershipPackage != null)
                model.SelectedPackageId = membershipPackage.Id;

            // The factory fills the category list and the other options. The filtering below must
            // come after it, because it narrows the list the factory built.
            _userModelFactory.PrepareRegisterModel(model);

            // System administrators may create only shipper companies here, and everyone else only
            // logistics carrier companies. The choice goes by the category flags, not by ids.
            if (_workContext.CurrentUser.IsSystemAdmin(true))
                model.AvailableCompanyCategories = model.AvailableCompanyCategories.Where(x => x.IsShipper).ToList();
            else
                model.AvailableCompanyCategories = model.AvailableCompanyCategories.Where(x => x.IsLogisticsCarrier).ToList();

            //Operational ve sisitem yoneticileri, firma olusturdugunda giris sartlari kontrolunu gecmis olarak eklenir.
            model.IsAccepted = true;
            return View(model);
        }

        /// <summary>
        /// Kullanici Kaydi Yapma Sayfasi
        /// </summary>
        /// <param name="model">Kayit Modeli</param>
        /// <param name="form">Form Degerleri</param>
        /// <param name="subscriptionToken">?</param>
        /// <param name="email">e-posta adresi</param>
        /// <param name="captchaValid">captcha validasyonu</param>
        /// <returns></returns>
        [HttpPost]
        [Captcha2Validator]
        [HoneypotValidator]
        [PublicAntiForgery]
        [ValidateInput(false)]
        public ActionResult Create(RegisterModel model, bool captchaValid, FormCollection form, string subscriptionToken = null, string email = null)
        {
            // Whether the captcha passed is supplied through captchaValid. A failed captcha
            // matters only when captcha is on for the registration page. The error is added rather
            // than returned, so the remaining checks still run and the user sees every problem at
            // once.
            if (_captchaSettings.Enabled && _captchaSettings.ShowOnRegistrationPage && !captchaValid)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Common.WrongCaptcha"));
            }

            #region CompanyCategory

            // An unknown category id is recorded as a model error. The category is needed later to
            // find the company administrator role.
            var companyCategory = _companyService.GetCompanyCategoryById(model.CompanyCategoryId);
            if (companyCategory == null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.Companies.Categories.NotFound"));
            }

            #endregion

            #region CompanyName

            // Any company returned by a search for this name blocks the registration. The same
            // company variable is reused for the tax number check and later holds the new company.
            var company = _companyService.GetAllCompanies(companyName: model.CompanyName).FirstOrDefault();

            if (company != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Account.Register.Fields.CompanyName.Exists"));
            }

            #endregion

            #region TaxNumber

            // A tax number already found on an existing company also blocks the registration.
            company = _companyService.GetAllCompanies(taxNumber: model.TaxNumber).FirstOrDefault();

            if (company != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Account.Register.Fields.TaxNumber.Exists"));
            }

            #endregion

            #region Email

            // The e-mail must not belong to an existing user, because it becomes the new user's
            // login address.
            var user = _userService.GetUserByEmail(model.Email);

            if (user != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Account.Register.Fields.Email.Exists"));
            }

            #endregion

            // Nothing is written unless every check above passed. On failure the form is rebuilt
            // and shown again with the collected errors.
            if (ModelState.IsValid)
            {
                // The TextInfo of the working language's culture does the title casing, so casing
                // follows that language's rules. The false argument tells the culture to ignore
                // user overrides.
                var textInfo =
                    new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false)
                        .TextInfo;

                // The company and its first destination are placed in the preselected country, and
                // in the first city and first town the services return for it. Each step uses the
                // previous result's id, so these records have to exist.
                var defaultCountry = _countryService.GetAllCountries("", true).Where(x => x.PreSelected).FirstOrDefault();
                var defaultCity = _cityTownService.GetAllCities(defaultCountry.Id).FirstOrDefault();
                var defaultTown = _cityTownService.GetAllTowns(defaultCity.Id).FirstOrDefault();

                //sifre default 8 haneli
                var password = _stringHelper.CreateUniqueString(8);

                // Builds the main contact user. The e-mail is stored in lower case, and the
                // generated password is encrypted with an empty second argument. Names are lowered
                // and then title-cased, so TEST becomes Test. IsPasswordChanged stays false,
                // marking the stored password as one not yet changed by the user.
                user = new User()
                {
                    Email = model.Email.ToLower(),
                    Password = _encryptionService.EncryptText(password, ""),
                    IsPasswordChanged = false,
                    IsActive = true,
                    IsDeleted = false,
                    IsSystemAccount = false,
                    UserAddedDate = DateTime.Now,
                    LastActivityDate = DateTime.Now,
                    IsMainContactPerson = true,
                    IsTruckDriver = false,
                    FirstName = textInfo.ToTitleCase(model.FirstName.ToLower()),
                    LastName = textInfo.ToTitleCase(model.LastName.ToLower()),
                    MobilePhone = model.MobilePhone
                };

                //Kullanıcı nesnesi ekleme islemi.
                _userService.InsertUser(user);

                // The new user starts with the remember-last-bidding option switched on.
                _genericAttributeService.SaveAttribute(user, SystemUserAttributeNames.RememberLastTransportRequestBiddingInfo, true);

                // The administrator role comes from the roles linked to the chosen category,
                // taking the first one flagged as the company admin role.
                var companyAdministratorRole = companyCategory.CompanyCategoryUserRoles
                    .FirstOrDefault(x => x.UserRole.IsCompanyAdminRole)
                    .UserRole;

                // Registration stops with an exception carrying a localized message when no
                // administrator role is found.
                if (companyAdministratorRole == null)
                    throw new AppException("'CompanyAdministrator' " + _localizationService.GetResource("web.role.could.not.be.loaded"));

                //Kullanıcıya Company Administrator rolu atanır
                user.UserRoles.Add(companyAdministratorRole);

                // The user is inserted first because the company stores its id as
                // RegisteredByUserId. The company name is stored in upper case, and the company is
                // created as Approved, so it shows in the approved company list immediately.
                company = new Company()
                {
                    CompanyName = model.CompanyName.ToUpper(),
                    CompanyCategoryId = model.CompanyCategoryId,
                    RegisteredByUserId = user.Id,
                    Phone = model.CompanyPhone,
                    TaxNumber = model.TaxNumber,
                    TransportInsuranceEnabled = false,
                    CountryId = defaultCountry.Id,
                    CityId = defaultCity.Id,
                    TownId = defaultTown.Id,
                    CompanyStatus = CompanyStatus.Approved
                };

                //sirket nesnesi ekleme islemi.
                _companyService.InsertCompany(company);

                // The four sales transaction values are kept as generic attributes of the company.
                // They need the id InsertCompany assigned, so they must follow the insert.
                _genericAttributeService.SaveAttribute(company, SystemCompanyAttributeNames.ShellSalesTransactionBranchCode, model.BranchCode);
                _genericAttributeService.SaveAttribute(company, SystemCompanyAttributeNames.ShellSalesTransactionCustomerCode, model.CompanyCode);
                _genericAttributeService.SaveAttribute(company, SystemCompanyAttributeNames.ShellSalesTransactionPassword, model.Password);
                _genericAttributeService.SaveAttribute(company, SystemCompanyAttributeNames.ShellSalesTransactionUserId, model.UserID);

                //company administrator user yardimci olmasi acisindan sirket nesnesine Id degeri atanir.
                //user nesnesi guncellenir
                user.CompanyId = company.Id;
                // This second write of the user links it to its company, closing the loop between
                // the two inserts.
                _userService.UpdateUser(user);

                //sirket ilk olusturuldugunda paket secimi yapilir.
                var defaultPackage = _membershipService.GetAllMembershipPackages(null, null, null, 0, showActiveOnly: true).FirstOrDefault();
                // Non-shipper companies get the first active package's credits added to their
                // balance, together with a matching approved credit transaction. Shipper
                // companies, recognised by the category id from the enum, get no credits. For
                // example, a package of 100 credits raises a starting balance of 0 to 100.
                if (defaultPackage != null && model.CompanyCategoryId != (int)CompanyCategoryEnum.Shipper)
                {
                    company.CurrentCredits += defaultPackage.CreditsCount;

                    _companyService.UpdateCompany(company);

                    // The transaction records the package name, price and currency, and names the
                    // new user as both buyer and approver.
                    UserCreditTransaction transaction = new UserCreditTransaction
                    {
                        UserId = user.Id,
                        Description = defaultPackage.PackageName,
                        PackageId = defaultPackage.Id,
                        PricePaid = defaultPackage.PackagePrice,
                        PriceCurrencyId = defaultPackage.PriceCurrencyId,
                        Credits = defaultPackage.CreditsCount,
                        IsApproved = true,
                        ApprovedByUserId = user.Id,
                        IsDeleted = false
                    };
                    _membershipService.InsertUserCreditTransaction(transaction);
                }


                //default destination ekleme
                var companyDestination = new TransportDestination();
                // Every new company gets a default loading destination at the default location,
                // with a localized name and address, so it has a place to load from from the
                // start.
                companyDestination.CompanyId = company.Id;
                companyDestination.CountryId = defaultCountry.Id;
                companyDestination.CityId = defaultCity.Id;
                companyDestination.TownId = defaultTown.Id;
                companyDestination.Address = _localizationService.GetResource("Web.Store.DestinationAdress");
                companyDestination.DestinationName = _localizationService.GetResource("Web.Store.DestinationName");
                companyDestination.AddedByUserId = user.Id;
                companyDestination.IsLoadingDestination = true;
                companyDestination.IsUnloadingDestination = false;
                companyDestination.IsDeleted = false;
                companyDestination.RecordAddedDate = DateTime.Now;
                companyDestination.RecordUpdateDate = DateTime.Now;
                // the company's own store: the company as its customer, the store destination type
                companyDestination.Customer = new Core.Domain.Customers.Customer { CustomerName = company.CompanyName, CountryId = defaultCountry.Id, CityId = defaultCity.Id, TownId = defaultTown.Id,
                    Address = companyDestination.Address, Phone = company.Phone, TaxNumber = company.TaxNumber, AddedByUserId = user.Id, RecordAddedDate = DateTime.Now, IsActive = true };
                // The destination takes the first destination type flagged as store. First throws
                // when no such type exists. The customer built above is not inserted separately
                // here; it is attached to the destination.
                companyDestination.TransportDestinationTypeId = _transportDestinationTypeService.GetTransportDestinationTypes(isStore: true).First().Id;
                _transportDestinationService.InsertTransportDestination(companyDestination);
                // Logs the destination insert under the new destination's name.
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationInsert.SystemKeyword,
                   _localizationService.GetResource("ActivityLog.TransportDestinations.Insert"), companyDestination.DestinationName);

                //send welcome mail
                _workflowMessageService.SendCompanyWelcomeMessage(user, password, _workContext.WorkingLanguage.Id);

                // After the welcome mail, which carries the plain generated password, the staff
                // user returns to the company list.
                return RedirectToAction("List");
            }

            // Reached only when validation failed. The options are rebuilt because a posted model
            // does not carry its dropdown lists back.
            _userModelFactory.PrepareRegisterModel(model);

            return View(model);
        }

        /// <summary>
        /// Kullanici Sirket Guncelleme Sayfasi
        /// </summary>
        /// <param name="id">Sirket Id</param>
        /// <returns></returns>
        public ActionResult Edit(int id)
        {
            // Edit and Detail load and prepare the same model in the same way and differ only in
            // the view they render.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanies))
                return AccessDeniedView();

            var company = _companyService.GetCompanyById(id);
            // A missing id shows an error notification and returns to the list instead of failing.
            if (company == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Companies.NotFound"));
                return RedirectToAction("List");
            }

            var model = company.ToModel<Company, CompanyModel>();
            _companyModelFactory.PrepareCompanyModel(model, company);
            return View(model);
        }

        /// <summary>
        /// Kullanici Sirket Detay Sayfasi
        /// </summary>
        /// <param name="id">Sirket Id</param>
        /// <returns></returns>
        public ActionResult Detail(int id)
        {
            // Guarded by the same permission as Edit.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanies))
                return AccessDeniedView();

            var company = _companyService.GetCompanyById(id);
            if (company == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Companies.NotFound"));
                return RedirectToAction("List");
            }

            var model = company.ToModel<Company, CompanyModel>();
            _companyModelFactory.PrepareCompanyModel(model, company);
            return View(model);
        }

        /// <summary>
        /// Kullanici Sirket Duzenle sayfasindan Talep listesi
        /// </summary>
        /// <param name="command"></param>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyTransportRequestsList(GridCommand command, int companyId)
        {
            // This and the following company grids feed the tabs of the company edit page. All of
            // them share the same permission check and existence check.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanies))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    nameof(StandardPermissionProvider.ManageCompanies)));

            // The company is looked up only to confirm it exists. An unknown id produces a
            // redirect, which the grid request receives in place of JSON.
            var company = _companyService.GetCompanyById(companyId);

            if (company == null)
            {
                this.ErrorNotification(_localizationService.GetResource("Web.Companies.NotFound"));
                return RedirectToAction("List");
            }

            // Requests are filtered by the company id given as the first argument and paged like
            // the other grids.
            var query = _transportRequestService.GetAllTransportRequests(companyId, pageIndex: command.Page - 1, pageSize: command.PageSize);

            GridModel gridModel = new GridModel<TransportRequestModel>
            {
                Data = query.Select(x =>
                {
                    var m = x.ToModel<TransportRequest, TransportRequestModel>();
                    // A request counts as expired once either its expiry date or its planned
                    // loading time has passed. A request with neither date set is never expired.
                    m.IsExpired = (x.TransportRequestExpireDate.HasValue && x.TransportRequestExpireDate.Value < DateTime.Now) ||
                                  (x.PlannedLoadingDateTime.HasValue && x.PlannedLoadingDateTime.Value < DateTime.Now);

                    m.IsCancelled = x.TransportRequestStatus.IsCancelled;

                    //Herhangi bir kuruluşa atandı mı? 
                    if (x.TransportRequestType == TransportRequestType.TTF)
                    {
                        // For TTF requests, accepted means some bidding has a status flagged as
                        // bidding accepted.
                        var ttfTransportRequestBidding = x.TransportRequestBiddings.FirstOrDefault(y => y.TransportRequestBiddingStatus.IsBiddingAccepted);

                        m.IsAccepted = ttfTransportRequestBidding != null;
                    }
                    else
                    {
                        // For other request types, accepted means some bidding is in the first
                        // status returned by this flag-filtered status query. The query runs again
                        // for every row of the page.
                        var invitedStatus = _transportRequestBiddingService.GetAllTransportRequestBiddingStatus(null, false, true, false, false, false, false, true).FirstOrDefault();
                        var ttagTransportRequestBidding = x.TransportRequestBiddings.FirstOrDefault(y => y.TransportRequestBiddingStatusId == invitedStatus.Id);

                        m.IsAccepted = ttagTransportRequestBidding != null;
                    }

                    return m;
                }),

                Total = query.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Kullanici Sirket Duzenle sayfasindan Teklif listesi
        /// </summary>
        /// <param name="command"></param>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyTransportRequestBiddingsList(GridCommand command, int companyId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanies))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    nameof(StandardPermissionProvider.ManageCompanies)));

            var company = _companyService.GetCompanyById(companyId);

            if (company == null)
            {
                this.ErrorNotification(_localizationService.GetResource("Web.Companies.NotFound"));
                return RedirectToAction("List");
            }

            // Lists the biddings placed by the company. The bidding factory completes each model
            // from its transport request.
            var query = _transportRequestBiddingService.GetAllTransportRequestBiddings(biddingCompanyId: companyId, pageIndex: command.Page - 1, pageSize: command.PageSize);

            GridModel gridModel = new GridModel<TransportRequestBiddingModel>
            {
                Data = query.Select(x =>
                {
                    var m = x.ToModel<TransportRequestBidding, TransportRequestBiddingModel>();
                    _transportRequestBiddingModelFactory.PrepareTransportRequestBiddingModel(m, x.TransportRequest, true);

                    return m;
                }),

                Total = query.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Kullanici Sirket Duzenle sayfasindan Acik Gorev listesi
        /// </summary>
        /// <param name="command"></param>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyTransportOrdersOpenedList(GridCommand command, int companyId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanies))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    nameof(StandardPermissionProvider.ManageCompanies)));

            var company = _companyService.GetCompanyById(companyId);

            if (company == null)
            {
                this.ErrorNotification(_localizationService.GetResource("Web.Companies.NotFound"));
                return RedirectToAction("List");
            }

            // The company appears here as the carrier of the orders. The next grid lists the
            // orders where it is the contractor.
            var query = _transportOrderService.GetAllTransportOrders(carrierCompanyId: companyId, pageIndex: command.Page - 1, pageSize: command.PageSize);

            GridModel gridModel = new GridModel<TransportOrderModel>
            {
                Data = query.Select(x =>
                {
                    var model = x.ToModel<TransportOrder, TransportOrderModel>();

                    return model;
                }),

                Total = query.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Kullanici Sirket Duzenle sayfasindan Atanmamis Gorev listesi
        /// </summary>
        /// <param name="command"></param>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyTransportOrdersAssignedList(GridCommand command, int companyId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanies))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    nameof(StandardPermissionProvider.ManageCompanies)));

            var company = _companyService.GetCompanyById(companyId);

            if (company == null)
            {
                this.ErrorNotification(_localizationService.GetResource("Web.Companies.NotFound"));
                return RedirectToAction("List");
            }

            // Same as the previous grid, but filtered by contractor company id.
            var query = _transportOrderService.GetAllTransportOrders(contractorCompanyId: companyId, pageIndex: command.Page - 1, pageSize: command.PageSize);

            GridModel gridModel = new GridModel<TransportOrderModel>
            {
                Data = query.Select(x =>
                {
                    var model = x.ToModel<TransportOrder, TransportOrderModel>();
                    return model;
                }),

                Total = query.TotalCount
            };
            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyTransportVehiclesList(GridCommand command, int companyId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanies))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    nameof(StandardPermissionProvider.ManageCompanies)));

            var company = _companyService.GetCompanyById(companyId);

            if (company == null)
            {
                this.ErrorNotification(_localizationService.GetResource("Web.Companies.NotFound"));
                return RedirectToAction("List");
            }

            // Lists the vehicles registered to the company, paged by the service, and maps each
            // without extra data.
            var query = _transportVehicleService.GetAllTransportVehicles(companyId: companyId, pageIndex: command.Page - 1, pageSize: command.PageSize);
            GridModel gridModel = new GridModel<TransportVehicleModel>
            {
                Data = query.Select(x =>
                {
                    var model = x.ToModel<TransportVehicle, TransportVehicleModel>();
                    return model;
                }),

                Total = query.TotalCount
            };
            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyUsersList(GridCommand command, int companyId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanies))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    nameof(StandardPermissionProvider.ManageCompanies)));

            var company = _companyService.GetCompanyById(companyId);

            if (company == null)
            {
                this.ErrorNotification(_localizationService.GetResource("Web.Companies.NotFound"));
                return RedirectToAction("List");
            }

            // Users are mapped through the user model factory and ordered by full name. As in
            // CompanyList, that ordering covers only the page the service already fetched.
            var query = _userService.GetAllUsers(companyId: companyId, pageIndex: command.Page - 1, pageSize: command.PageSize);
            GridModel gridModel = new GridModel<UserModel>
            {
                Data = query.Select(_userModelFactory.PrepareUserModelForList).OrderBy(x => x.FullName),

                Total = query.TotalCount
            };
            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyUserCreditTransactionList(GridCommand command, int companyId)
        {
            // Either the company management permission or the company administrator role opens
            // this grid.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanies)
               && !_workContext.CurrentUser.IsCompanyAdministrator(true))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    nameof(StandardPermissionProvider.ManageCompanies)));

            var company = _companyService.GetCompanyById(companyId);
            if (company == null)
            {
                this.ErrorNotification(_localizationService.GetResource("Web.Companies.NotFound"));
                return RedirectToAction("List");
            }

            string columnName = null;
            var sortDirection = 0;
            // Only the first sort descriptor of the grid is read. Its direction is passed on as an
            // integer, and 0 is used when the grid sends no sort.
            if (command.SortDescriptors.Count > 0)
            {
                columnName = command.SortDescriptors.FirstOrDefault().Member;
                sortDirection = (int)command.SortDescriptors.FirstOrDefault().SortDirection;
            }

            var list = _membershipService.GetAllUserCreditTransactionsByCompany(companyId: companyId, sortDirection: sortDirection, pageIndex: command.Page - 1,
                pageSize: command.PageSize);

            GridModel gridModel = new GridModel<UserCreditTransactionModel>
            {
                Data = list.Select(x => x.ToModel<UserCreditTransaction, UserCreditTransactionModel>()),

                Total = list.TotalCount
            };
            return Json(gridModel);
        }

        public ActionResult Account()
        {
            // The account page is only for administrators of a non-shipper company. Anyone else,
            // including users without a company, goes to the home page. The CompanyId check comes
            // first, so Company is never read for a user without one.
            if (_workContext.CurrentUser.CompanyId == null || !_workContext.CurrentUser.IsCompanyAdministrator(true) ||
                _workContext.CurrentUser.Company.CompanyCategoryId == (int)CompanyCategoryEnum.Shipper) return RedirectToRoute("HomePage");

            return View();
        }

        /// <summary>
        /// Kullanici Sertifikalar sayfasi
        /// </summary>
        /// <returns></returns>
        public ActionResult TransportationLicenses()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyTransportationLicenses))
                return AccessDeniedView();

            // The model is filled from the current user's own company, not from a route id.
            var model = new CompanyModel();
            _companyModelFactory.PrepareCompanyModel(model, _workContext.CurrentUser.Company);
            return View(model);
        }

        /// <summary>
        /// Kullanici Sertifikalar sayfasi json verisi
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyTransportationLicenseList(GridCommand command)
        {
            // Unlike the other grids, a failed check here throws instead of returning a text.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyTransportationLicenses))
                throw new UnauthorizedAccessException("ManageCompanyTransportationLicenses");

            // Only users tied to a company get a list. Others get an exception carrying a
            // localized message.
            if (_workContext.CurrentUser.CompanyId.HasValue)
            {
                var _company = _companyService.GetCompanyById(_workContext.CurrentUser.CompanyId.Value);
                if (_company == null)
                    throw new ArgumentException(_localizationService.GetResource("web.companies.not.found.for.this.user"));

                var _licensesMerged = new List<CompanyTransportationLicenseModel>();
                // Walks the active licenses the company's category requires and pairs each one
                // with the company's own record for that license, if it has one. Licenses the
                // company holds but the category does not require, or that are inactive, are left
                // out.
                foreach (CompanyCategoryTransportationLicense _companyCategoryTransportationLicense in _company.CompanyCategory.CompanyCategoryTransportationLicenses.Where(x => x.TransportationLicense.IsActive))
                {
                    var newModel = new CompanyTransportationLicenseModel();
                    var _mergePoint = _company.CompanyTransportationLicenses.FirstOrDefault(x => x.TransportationLicenseId == _companyCategoryTransportationLicense.TransportationLicenseId);

                    // A required license with no company record becomes a placeholder row marked
                    // UploadPending. Its info reads as the license name followed by its code in
                    // parentheses, so the user sees what is still to upload.
                    if (_mergePoint == null)
                    {
                        newModel.CompanyId = _company.Id;
                        newModel.CompanyName = _company.CompanyName;
                        newModel.TransportationLicenseId = _companyCategoryTransportationLicense.TransportationLicenseId;
                        newModel.TransportationLicenseInfo = string.Format("{0} ({1})", _companyCategoryTransportationLicense.TransportationLicense.LicenseName,
                                    _companyCategoryTransportationLicense.TransportationLicense.LicenseCode);
                        newModel.ApprovalStatus = DocumentApprovalStatus.UploadPending;
                        newModel.ApprovalStatusName = ((DocumentApprovalStatus)newModel.ApprovalStatus).GetLocalizedEnum(_localizationService, _workContext.WorkingLanguage.Id);
                    }
                    else
                    {
                        // An existing record is mapped as it is, carrying its real approval
                        // status.
                        newModel = _mergePoint.ToModel<CompanyTransportationLicense, CompanyTransportationLicenseModel>();
                    }

                    _licensesMerged.Add(newModel);
                }

                // All rows go out as one page. The grid command's paging is not applied, and Total
                // equals the row count.
                GridModel gridModel = new GridModel<CompanyTransportationLicenseModel>
                {
                    Data = _licensesMerged,
                    Total = _licensesMerged.Count
                };
                return Json(gridModel);
            }
            throw new ArgumentException(_localizationService.GetResource("web.user.does.not.belong.to.a.company"));
        }

        public ActionResult CompanyTransportationLicenses()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyTransportationLicenseUploads))
                return AccessDeniedView();

            var model = new CompanyTransportationLicensesListModel();

            _companyModelFactory.PrepareCompanyTransportationLicensesListModel(model);
            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyTransportationLicenseUploadsList(GridCommand command, CompanyTransportationLicensesListModel model, int companyId)
        {
            // A reviewer version of the license grid, covering any company chosen by id instead of
            // the current user's company.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyTransportationLicenseUploads))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"),
                    nameof(StandardPermissionProvider.ManageCompanyTransportationLicenseUploads)));

            // An unknown company id returns a plain not-found text instead of grid data.
            var _company = _companyService.GetCompanyById(companyId);
            if (_company == null)
                return Content(_localizationService.GetResource("Web.Companies.NotFound"));

            var _licensesMerged = new List<CompanyTransportationLicenseModel>();
            // Uses the same merge of required active licenses with the company's records as
            // CompanyTransportationLicenseList, with placeholder rows for licenses not yet
            // uploaded.
            foreach (CompanyCategoryTransportationLicense _companyCategoryTransportationLicense in _company.CompanyCategory.CompanyCategoryTransportationLicenses.Where(x => x.TransportationLicense.IsActive))
            {
                var newModel = new CompanyTransportationLicenseModel();
                var _mergePoint = _company.CompanyTransportationLicenses.FirstOrDefault(x => x.TransportationLicenseId == _companyCategoryTransportationLicense.TransportationLicenseId);

                if (_mergePoint == null)
                {
                    newModel.CompanyId = companyId;
                    newModel.CompanyName = _company.CompanyName;
                    newModel.TransportationLicenseId = _companyCategoryTransportationLicense.TransportationLicenseId;
                    newModel.TransportationLicenseInfo = string.Format("{0} ({1})", _companyCategoryTransportationLicense.TransportationLicense.LicenseName,
                                _companyCategoryTransportationLicense.TransportationLicense.LicenseCode);
                    newModel.ApprovalStatus = DocumentApprovalStatus.UploadPending;
                    newModel.ApprovalStatusName = ((DocumentApprovalStatus)newModel.ApprovalStatus).GetLocalizedEnum(_localizationService, _workContext.WorkingLanguage.Id);
                }
                else
                {
                    newModel = _mergePoint.ToModel<CompanyTransportationLicense, CompanyTransportationLicenseModel>();
                }

                _licensesMerged.Add(newModel);
            }

            GridModel gridModel = new GridModel<CompanyTransportationLicenseModel>
            {
                Data = _licensesMerged,
                Total = _licensesMerged.Count
            };
            return Json(gridModel);
        }


        /// <summary>
        /// Kullanici Sirket Bilgileri sayfasi
        /// </summary>
        /// <param name="id">Sirket Id</param>
        /// <returns></returns>
        public ActionResult CompanyInfo(int id)
        {
            // The id comes from the request. An unknown id throws with a localized message instead
            // of redirecting.
            var _company = _companyService.GetCompanyById(id);
            if (_company == null)
                throw new ArgumentNullException(_localizationService.GetResource("web.company.not.found.for.this.id"));

            var model = _company.ToModel<Company, CompanyModel>();
            _companyModelFactory.PrepareCompanyModel(model, _company);
            return View(model);
        }

        /// <summary>
        /// Kullanici Sirket Bilgileri sayfasi
        /// </summary>
        /// <param name="model">Sirket Modeli</param>
        /// <returns></returns>
        [HttpPost]
        [FormValueRequired("save")]
        public ActionResult CompanyInfo(CompanyModel model)
        {
            // Only system administrators and operational users may save. Role checks take the
            // place of a permission check here.
            if (!(_workContext.CurrentUser.IsSystemAdmin(true)
                || _workContext.CurrentUser.IsOperational(true)))
                return AccessDeniedView();

            var _company = _companyService.GetCompanyById(model.Id);
            if (_company == null)
            {
                this.ErrorNotification(_localizationService.GetResource("Web.Companies.NotFound"));
                return RedirectToRoute("HomePage");
            }

            var textInfo =
                new CultureInfo(_workContext.WorkingLanguage.LanguageCulture,
                    false)
                    .TextInfo;

            // The name is stored in upper case. ToTitleCase leaves words written entirely in
            // capitals unchanged, which is why the address is lowered first: MAIN STREET becomes
            // Main Street. A null address stays null. TaxOffice is not lowered first, so an entry
            // typed all in capitals stays that way.
            _company.CompanyName = model.CompanyName.ToUpper();
            _company.Address = model.Address == null ? null : textInfo.ToTitleCase(model.Address.ToLower());
            _company.Phone = model.Phone;
            _company.Fax = model.Fax;
            _company.CountryId = model.CountryId;
            _company.CityId = model.CityId;
            _company.TownId = model.TownId;
            _company.PostalCode = model.PostalCode;
            _company.TaxOffice = textInfo.ToTitleCase(model.TaxOffice);
            _company.TaxNumber = model.TaxNumber;
            _company.KmDifferencePrice = model.KmDifferencePrice;

            _companyService.UpdateCompany(_company);
            _userActivityService.InsertActivity(SystemActivityLogTypes.CompanyUpdate.SystemKeyword,
                _localizationService.GetResource("ActivityLog.Company.Update"), _company.CompanyName);

            // After saving, the same view is shown again, with lookup data rebuilt from the
            // updated entity.
            SuccessNotification(_localizationService.GetResource("Web.Companies.Update"));
            _companyModelFactory.PrepareCompanyModel(model, _company);
            return View(model);
        }

        /// <summary>
        /// Builds the info model through the factory and then sets CompanyId, which the post action
        /// uses to find the company.
        /// </summary>
        public ActionResult CompanyEdit(int id)
        {
            var _company = _companyService.GetCompanyById(id);
            if (_company == null)
                throw new ArgumentNullException(_localizationService.GetResource("web.company.not.found.for.this.id"));

            var model = new CompanyInfoModel();

            _companyModelFactory.PrepareCompanyInfoModel(model, _company);
            model.CompanyId = id;
            return View(model);
        }

        [HttpPost]
        [FormValueRequired("save")]
        [ValidateInput(false)]
        public ActionResult CompanyEdit(CompanyInfoModel model)
        {
            // Besides administrators and operational users, owner administrators may also save
            // this form.
            if (!(_workContext.CurrentUser.IsSystemAdmin(true)
                || _workContext.CurrentUser.IsOperational(true)
                || _workContext.CurrentUser.IsOwnerAdministrator(true)))
                return AccessDeniedView();

            var _company = _companyService.GetCompanyById(model.CompanyId);
            if (_company == null)
            {
                this.ErrorNotification(_localizationService.GetResource("Web.Companies.NotFound"));
                return RedirectToRoute("HomePage");
            }

            var textInfo =
                new CultureInfo(_workContext.WorkingLanguage.LanguageCulture,
                    false)
                    .TextInfo;

            // The same casing rules as CompanyInfo apply, but values come from the
            // Company-prefixed fields of the info model.
            _company.CompanyName = model.CompanyName.ToUpper();
            _company.Address = model.CompanyAddress == null ? null : textInfo.ToTitleCase(model.CompanyAddress.ToLower());
            _company.Phone = model.CompanyPhone;
            _company.Fax = model.CompanyFax;
            _company.CountryId = model.CompanyCountryId;
            _company.CityId = model.CompanyCityId;
            _company.TownId = model.CompanyTownId;
            _company.PostalCode = model.CompanyPostalCode;
            _company.TaxOffice = textInfo.ToTitleCase(model.TaxOffice);
            _company.TaxNumber = model.TaxNumber;
            _company.KmDifferencePrice = model.KmDifferencePrice;

            // Vehicle assignment by the shipper is switched on whenever a non-zero
            // ShipperAssignVehicleId is posted: 0 gives false, and 1 or any other value gives
            // true.
            _company.IsShipperAssignVehicle = model.ShipperAssignVehicleId != 0;
            _company.AuthorizedLoadDestinationId = model.AuthorizedLoadDestinationId == null ? null : model.AuthorizedLoadDestinationId; 

            // A blank UETDS password field clears the stored password, while a non-blank one is
            // stored encrypted. Every save therefore has to send the password again to keep it.
            _company.UetdsUsername = model.UetdsUsername;
            _company.UetdsPassword = null;
            if (!string.IsNullOrWhiteSpace(model.UetdsPassword))
                _company.UetdsPassword = _encryptionService.EncryptText(model.UetdsPassword);

            // The sales transaction values are written as company attributes before the entity
            // update. The posted ShellPassword and ShellUserID feed the password and user id keys.
            _genericAttributeService.SaveAttribute(_company, SystemCompanyAttributeNames.ShellSalesTransactionBranchCode, model.BranchCode);
            _genericAttributeService.SaveAttribute(_company, SystemCompanyAttributeNames.ShellSalesTransactionCustomerCode, model.CompanyCode);
            _genericAttributeService.SaveAttribute(_company, SystemCompanyAttributeNames.ShellSalesTransactionPassword, model.ShellPassword);
            _genericAttributeService.SaveAttribute(_company, SystemCompanyAttributeNames.ShellSalesTransactionUserId, model.ShellUserID);

            _companyService.UpdateCompany(_company);
            _userActivityService.InsertActivity(SystemActivityLogTypes.CompanyUpdate.SystemKeyword,
                _localizationService.GetResource("ActivityLog.Company.Update"), _company.CompanyName);

            SuccessNotification(_localizationService.GetResource("Web.Companies.Update"));
            // Unlike CompanyInfo, a successful save returns to the company list.
            return RedirectToAction("List");
        }

        /// <summary>
        /// Kullanici Sirket Bulucu sayfasi
        /// </summary>
        /// <returns></returns>
        public ActionResult CompanyFinder()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyFinder))
                return AccessDeniedView();

            var model = new CompanyFinderListModel();
            _companyModelFactory.PrepareCompanyFinderListModel(model);
            return View(model);
        }

        /// <summary>
        /// Kullanici Sirket Bulucu sayfasi json verisi
        /// </summary>
        /// <param name="command"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CompanyFinderList(GridCommand command, CompanyFinderListModel model)
        {
            // The finder has its own permission, separate from company management, because it
            // searches other companies rather than managing them.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCompanyFinder))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), 
                    nameof(StandardPermissionProvider.ManageCompanyFinder)));

            //bu listede kendi sirketi haric diger sirketleri listeleyecek olan sorgu
            var queryResult = _companyService.GetAllCompanies(companyName: model.SearchCompanyName,
                                                                     companyCategoryId: model.SearchCompanyCategoryId,
                                                                     companyStatus: CompanyStatus.Approved, cityId: model.SearchCityId, countryId: model.SearchCountryId, townId: model.SearchTownId)
                .Where(x => x.Id != _workContext.CurrentUser.CompanyId);

            // Users of a carrier or shipper company see only carrier and broker companies. Users
            // without a company skip this narrowing.
            if (_workContext.CurrentUser.Company != null)
            {
                //Nakliye Firmalari kendi aralarinda arama yapamazlar
                if (_workContext.CurrentUser.Company.CompanyCategory.IsLogisticsCarrier || _workContext.CurrentUser.Company.CompanyCategory.IsShipper)
                    queryResult = queryResult.Where(x => x.CompanyCategory.IsLogisticsCarrier || x.CompanyCategory.IsBroker);
            }

            //Kullanici ziyaret etmek istemedigi firmalari ekranda gormez.
            queryResult = queryResult.Except(_companyService.GetAllCompanyBlackLists(blockingCompanyId: _workContext.CurrentUser.CompanyId).Select(x => x.BlockedCompany));
            // Blocked companies are removed in both directions: the line above drops those the
            // user's company has blocked, and this line drops those that have blocked it.
            queryResult = queryResult.Except(_companyService.GetAllCompanyBlackLists(blockedCompanyId: _workContext.CurrentUser.CompanyId).Select(x => x.BlockingCompany));

            // Paging is applied only after all the filtering, with the one-based grid page turned
            // into a zero-based index for PagedList.
            var query = new PagedList<Company>(queryResult.AsQueryable(), command.Page - 1, command.PageSize);
            GridModel gridModel = new GridModel<CompanyModel>
            {
                Data = query.Select(x => x.ToModel<Company, CompanyModel>()),
                Total = query.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Tum sirketleri getirir
        /// </summary>
        /// <returns></returns>
        public ActionResult AllVendorCompanies(bool addSelectClientItem, bool addAllItem)
        {
            // Every company becomes an option whose value is its id as text, none preselected.
            var allCompanyItems = _companyService.GetAllCompanies().Select(m => new SelectListItemModel
            {
                Id = m.Id.ToString(),
                Text = m.CompanyName,
                Selected = false
            }).ToList();

            // Both extra items are inserted at position 0. When both flags are set, the All item
            // ends up first and the choose item second, and both are marked selected.
            if (addSelectClientItem)
            {
                allCompanyItems.Insert(0, new SelectListItemModel
                {
                    Id = "",
                    Text = _localizationService.GetResource("Web.Accounting.Invoice.List.Client.Choose"),
                    Selected = true
                });
            }
            if (addAllItem)
            {
                allCompanyItems.Insert(0, new SelectListItemModel
                {
                    Id = "",
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Selected = true
                });
            }
            return new JsonResult { Data = allCompanyItems, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Tum satici firmalarini getirir
        /// </summary>
        /// <returns></returns>
        public ActionResult CompanyAllVendorCompanies(bool addSelectClientItem, bool addAllItem, int? selectedId = null)
        {
            // Only logistics carrier companies are offered, and the one matching selectedId is
            // preselected.
            var allCompanyItems = _companyService.GetAllCompanies().Where(x => x.CompanyCategory.IsLogisticsCarrier).Distinct().Select(m => new SelectListItemModel
            {
                Id = m.Id.ToString(),
                Text = m.CompanyName,
                Selected = selectedId.HasValue && m.Id == selectedId.Value
            }).ToList();

            // Here the choose item has the value 0 while the All item has an empty value, so the
            // receiver can tell them apart.
            if (addSelectClientItem)
            {
                allCompanyItems.Insert(0, new SelectListItemModel
                {
                    Id = "0",
                    Text = _localizationService.GetResource("Web.Accounting.Invoice.List.Client.Choose"),
                    Selected = true
                });
            }
            if (addAllItem)
            {
                allCompanyItems.Insert(0, new SelectListItemModel
                {
                    Id = "",
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Selected = true
                });
            }
            return new JsonResult { Data = allCompanyItems, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// TM sirketleri kategori tipine gore getirir.
        /// </summary>
        /// <param name="addAllItem"></param>
        /// <param name="selectedId"></param>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult AllCompanies(bool addAllItem, int? selectedId, int? categoryId)
        {

            // The All entry is a transient Company with id 0 inserted at the front of the result
            // list. It is only used for display.
            var allCompanyItems = _companyService.GetAllCompanies(companyCategoryId: categoryId);
            if (addAllItem)
                allCompanyItems.Insert(0, new Company() { CompanyName = _localizationService.GetResource("Web.Common.All"), Id = 0 });

            // Ids above zero become their text form, and the id-0 entry becomes an empty value.
            // Selection compares against selectedId, so a null selectedId selects nothing.
            var items = allCompanyItems.Select(m =>
            {
                return new
                {
                    Id = m.Id > 0 ? m.Id.ToString() : "",
                    Value = m.CompanyName,
                    Selected = m.Id == selectedId
                };
            }).ToList();

            return new JsonResult { Data = items, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        public ActionResult AllCarriers(string label, int selectedId)
        {
            // Loads the companies of category id 2. Carrier administrators and employees are
            // narrowed to their own company, so their list holds at most that one entry.
            var _carriers = _companyService.GetAllCompanies(companyCategoryId: 2);
            var _carrierList = _carriers.ToList();
            if (_workContext.CurrentUser.IsLogisticsCarrierAdministrator() || _workContext.CurrentUser.IsLogisticsCarrierEmployee())
            {
                _carrierList =
                    _carriers.Where(x => x.Id == _workContext.CurrentUser.CompanyId).ToList();
            }

            // A non-blank label adds a leading placeholder with id 0, which is given an empty
            // value below.
            if (!string.IsNullOrWhiteSpace(label))
                _carrierList.Insert(0, new Company() { CompanyName = label, Id = 0 });

            var items = _carrierList.Select(m => new
            {
                Id = m.Id > 0 ? m.Id.ToString() : "",
                Value = m.CompanyName,
                Selected = m.Id == selectedId
            }).ToList();

            return new JsonResult { Data = items, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Kullanici sirket Aktivation/Deactivation fonksiyonu
        /// </summary>
        /// <param name="id"></param>
        /// <param name="blocking"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult ProcessCompanyAccount(int id, bool blocking)
        {
            // Starts from the no-access answer and overwrites it only when the work succeeds, so
            // every path returns the same JSON shape. Access is checked against the invoice
            // management permission.
            var _valid = false;
            var _message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageInvoice));
            if (_permissionService.Authorize(StandardPermissionProvider.ManageInvoice))
            {
                var _company = _companyService.GetCompanyById(id);

                if (_company != null)
                {
                    // Sets the blocked flag to the posted value, so the same action both blocks
                    // and unblocks a company.
                    _company.IsBlocked = blocking;
                    _companyService.UpdateCompany(_company);

                    _userActivityService.InsertActivity(SystemActivityLogTypes.CompanyUpdate.SystemKeyword,
                        _localizationService.GetResource("ActivityLog.Company.Update"), _company.CompanyName);

                    _valid = true;
                    _message = "";
                }
                else
                    _message = _localizationService.GetResource("Web.Companies.NotFound");
            }
            return Json(new { valid = _valid, message = _message });
        }

        /// <summary>
        /// Kullanici sirketlerinin sertifika upload fonksiyonu
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="licenseId"></param>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult InsertCompanyTransportationLicense(int documentId, int licenseId, int? companyId = null)
        {
            // Same answer pattern as ProcessCompanyAccount: valid is true only after the license
            // has been saved.
            var _valid = false;
            var _message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageCompanyTransportationLicenses));
            if (_permissionService.Authorize(StandardPermissionProvider.ManageCompanyTransportationLicenses))
            {
                Company _company = null;
                // A positive companyId picks that company, letting staff upload for another
                // company. Otherwise the current user's own company is used. With neither, the
                // company-not-found message is returned.
                if (companyId.HasValue && companyId.Value > 0)
                {
                    _company = _companyService.GetCompanyById(companyId.Value);
                }
                else if (_workContext.CurrentUser != null && _workContext.CurrentUser.Company != null)
                {
                    _company = _workContext.CurrentUser.Company;
                }

                if (_company != null)
                {
                    // Each company keeps one record per license. An existing record is updated
                    // with the new document; otherwise a new one is inserted.
                    var _license = _companyService.GetAllCompanyTransportationLicenses(
                        companyId: _company.Id, transportationLicenseId: licenseId).FirstOrDefault();

                    if (_license != null)
                    {
                        _license.DocumentId = documentId;
                        _license.UploadedByUserId = _workContext.CurrentUser.Id;
                        _license.UploadedDate = DateTime.Now;
                        // Uploads by administrators or operational users are approved at once,
                        // with the uploader as approver. Other uploads go back to Pending and lose
                        // any earlier approval data.
                        if (_workContext.CurrentUser.IsSystemAdmin(true)
                            || _workContext.CurrentUser.IsOperational(true))
                        {
                            _license.ApprovalStatus = DocumentApprovalStatus.Approved;
                            _license.ApprovedByUserId = _workContext.CurrentUser.Id;
                            _license.ApprovedDate = DateTime.Now;
                        }
                        else
                        {
                            _license.ApprovalStatus = DocumentApprovalStatus.Pending;
                            _license.ApprovedByUserId = null;
                            _license.ApprovedDate = null;
                        }
                        _companyService.UpdateCompanyTransportationLicense(_license);
                    }
                    else
                    {
                        _license = new CompanyTransportationLicense()
                        {
                            CompanyId = _company.Id,
                            TransportationLicenseId = licenseId,
                            DocumentId = documentId,
                            UploadedByUserId = _workContext.CurrentUser.Id,
                            UploadedDate = DateTime.Now
                        };
                        if (_workContext.CurrentUser.IsSystemAdmin(true)
                            || _workContext.CurrentUser.IsOperational(true))
                        {
                            _license.ApprovalStatus = DocumentApprovalStatus.Approved;
                            _license.ApprovedByUserId = _workContext.CurrentUser.Id;
                            _license.ApprovedDate = DateTime.Now;
                        }
                        else
                            _license.ApprovalStatus = DocumentApprovalStatus.Pending;
                        // A new record uploaded by anyone else is simply Pending, with no approver
                        // fields set.
                        _companyService.InsertCompanyTransportationLicense(_license);
                    }

                    // Only uploads left waiting for approval notify reviewers. Every user holding
                    // the system administrator or the operational role gets an internal system
                    // message naming the uploader and the uploader's company.
                    if (!_workContext.CurrentUser.IsSystemAdmin(true)
                        && !_workContext.CurrentUser.IsOperational(true))
                    {
                        //upload sertifika onaylanmadiginda soyle bir e-posta gonder "YetkiliKullanici İŞLETMENİZE AİT [DÖKÜMAN ADI] DÖKÜMANINI (YKGB) SİSTEME YÜKLEMİŞTİR. ONLAMANIZ BEKLENMEKTEDİR."
                        //bu e-postayi odc ve sistem yoneticileri kullanici sistemine login oldugunda gorebilecektir
                        var _systemAdmins = _userService.GetUserRoleBySystemName(SystemUserRoleNames.SystemAdministrator).Id;
                        var _odcAdmin = _userService.GetUserRoleBySystemName(SystemUserRoleNames.Operational).Id;

                        var toUser = _userService.GetAllUsers(userRoleIds: new[] { _systemAdmins, _odcAdmin });
                        _userMessageService.SendMessage(_localizationService.GetResource("Web.Companies.TransportationLicenses.Uploaded.Subject"),
                            string.Format(_localizationService.GetResource("Web.Companies.TransportationLicenses.Uploaded.Body"),
                                _workContext.CurrentUser.GetFullName(), _workContext.CurrentUser.Company.CompanyName), _workContext.CurrentUser.Id, toUser.Select(x => x.Id).ToArray(),
                            isSystemMessage: true);
                    }

                    _valid = true;
                    _message = "";
                }
                else
                    _message = _localizationService.GetResource("Web.CurrentUser.Company.NotFound");
            }
            return Json(new { valid = _valid, message = _message });
        }

        /// <summary>
        /// Sirket Odc / Admin tarafindan yuklenenleri onaylama fonksiyonu
        /// </summary>
        /// <param name="id"></param>
        /// <param name="approving"></param>
        /// <param name="rejectMessage"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult ProcessCompanyTransportationLicenseUpload(int id, bool approving, string rejectMessage = null)
        {
            // _documentId holds the rejected document's id, so the file can be removed after the
            // license no longer points at it.
            var _valid = false;
            var _documentId = 0;
            var _message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageCompanyTransportationLicenseUploads));
            if (_permissionService.Authorize(StandardPermissionProvider.ManageCompanyTransportationLicenseUploads))
            {
                var _license = _companyService.GetCompanyTransportationLicenseById(id);
                if (_license != null)
                {
                    // Approval and rejection both record the reviewer and the time. Rejection also
                    // clears DocumentId, so the company has to upload the license again.
                    _license.ApprovalStatus = approving ? DocumentApprovalStatus.Approved : DocumentApprovalStatus.Rejected;
                    _license.ApprovedByUserId = _workContext.CurrentUser.Id;
                    _license.ApprovedDate = DateTime.Now;
                    if (!approving)
                    {
                        _documentId = _license.DocumentId.Value;
                        _license.DocumentId = null;
                    }

                    // The license is saved before any mail goes out and before the document is
                    // deleted. The stored record therefore no longer refers to the document when
                    // it is removed.
                    _companyService.UpdateCompanyTransportationLicense(_license);

                    if (approving)
                        _workflowMessageService.SendCompanyUploadApprovedMessage(_license, _workContext.WorkingLanguage.Id);
                    else
                    {
                        _workflowMessageService.SendCompanyUploadRejectedMessage(_license, _workContext.WorkingLanguage.Id, rejectMessage);
                        _documentService.DeleteDocument(_documentId);
                    }

                    // Active, non-deleted administrators of the license's company get an internal
                    // message. The subject and body keys are built by appending Approved or
                    // Rejected, for example Web.Companies.TransportationLicenses.Uploads.Rejected
                    // for a rejection subject.
                    var corporateUsers = _license.Company.CompanyUsers.Where(x => !x.IsDeleted && x.IsActive && x.IsCompanyAdministrator());
                    _userMessageService.SendMessage(_localizationService.GetResource("Web.Companies.TransportationLicenses.Uploads." + (approving ? "Approved" : "Rejected")),
                        string.Format(_localizationService.GetResource("Web.Companies.TransportationLicenses." + (approving ? "Approved" : "Rejected") + ".Body"),
                            _license.TransportationLicense.LicenseName, _license.TransportationLicense.LicenseCode),
                        _workContext.CurrentUser.Id, corporateUsers.Select(x => x.Id).ToArray(), isSystemMessage: true);

                    _valid = true;
                    _message = "";
                }
                else
                    _message = _localizationService.GetResource("Web.Companies.TransportationLicenses.NotFound");
            }
            return Json(new { valid = _valid, message = _message });
        }

        /// <summary>
        /// Yeni kayıt olan oluşturulmuş firmaların Onay ve İptal İşlemleri
        /// </summary>
        /// <param name="id"></param>
        /// <param name="approving"></param>
        /// <param name="rejectMessage"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult ProcessCompanyActivation(int id, bool approving, string rejectMessage = null)
        {
            var _valid = false;
            var _message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageCompanyTransportationLicenseUploads));
            // Company activation is guarded by the license upload permission, the same one as the
            // review grid that lists pending companies.
            if (_permissionService.Authorize(StandardPermissionProvider.ManageCompanyTransportationLicenseUploads))
            {
                var _company = _companyService.GetCompanyById(id);
                if (_company != null)
                {
                    // Approving a rejected company moves it only to Pending, so it needs a second
                    // approval to become Approved. Rejecting always gives Rejected. From Pending
                    // or Approved, approving gives Approved.
                    if (_company.CompanyStatus == CompanyStatus.Rejected)
                        _company.CompanyStatus = approving ? CompanyStatus.Pending : CompanyStatus.Rejected;
                    else
                        _company.CompanyStatus = approving
                        ? CompanyStatus.Approved
                        : CompanyStatus.Rejected;

                    // ApprovedDate is set on every approval, including the step from Rejected to
                    // Pending. A reject reason is stored only when a non-blank one is given.
                    if (approving)
                    {
                        _company.ApprovedDate = DateTime.Now;
                    }
                    if (!approving && !string.IsNullOrWhiteSpace(rejectMessage))
                    {
                        _company.RejectReason = rejectMessage;
                    }
                    _companyService.UpdateCompany(_company);

                    // Every license still Pending follows the company decision and records the
                    // same reviewer and time. On rejection, its uploaded document is deleted when
                    // there is one.
                    foreach (var _transportationLicense in _company.CompanyTransportationLicenses.Where(x => x.ApprovalStatus == DocumentApprovalStatus.Pending))
                    {
                        _transportationLicense.ApprovalStatus = approving ? DocumentApprovalStatus.Approved : DocumentApprovalStatus.Rejected;
                        _transportationLicense.ApprovedByUserId = _workContext.CurrentUser.Id;
                        _transportationLicense.ApprovedDate = DateTime.Now;
                        if (!approving)
                        {
                            if (_transportationLicense.DocumentId != null)
                            {
                                _documentService.DeleteDocument(_transportationLicense.DocumentId.Value);
                            }
                        }
                        _companyService.UpdateCompanyTransportationLicense(_transportationLicense);
                    }
                    _userActivityService.InsertActivity(SystemActivityLogTypes.CompanyUpdate.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.Company.Update"), _company.CompanyName);

                    // The approval or rejection mail goes out only after the company and its
                    // licenses are saved. The rejection mail carries the posted reason.
                    if (approving)
                        _workflowMessageService.SendCompanyApprovedMessage(_company, _workContext.WorkingLanguage.Id);
                    else
                        _workflowMessageService.SendCompanyRejectedMessage(_company, _workContext.WorkingLanguage.Id, rejectMessage);

                    _valid = true;
                    _message = "";
                }
                else
                    _message = _localizationService.GetResource("Web.Companies.NotFound");
            }
            return Json(new { valid = _valid, message = _message });
        }

        /// <summary>
        /// Kullanici sirket onay bekleyen var mi check fonksiyonu
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult CompanyCheckPendingUploads(int companyId)
        {
            var _valid = false;
            var _message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManageCompanyTransportationLicenseUploads));
            int _count = 0;
            if (_permissionService.Authorize(StandardPermissionProvider.ManageCompanyTransportationLicenseUploads))
            {
                var _company = _companyService.GetCompanyById(companyId);
                if (_company != null)
                {
                    // Counts both the licenses waiting for review and those still waiting for an
                    // upload. A company with neither returns 0 with valid set to true.
                    _count = _company.CompanyTransportationLicenses.Where(x => x.ApprovalStatus == DocumentApprovalStatus.Pending || x.ApprovalStatus == DocumentApprovalStatus.UploadPending).Count();
                    _valid = true;
                    _message = "";
                }
                else
                    _message = _localizationService.GetResource("Web.Companies.NotFound");
            }
            return Json(new { valid = _valid, message = _message, count = _count });
        }

        /// <summary>
        /// Grafik Sirket datalarini getirir
        /// </summary>
        /// <param name="chartType"></param>
        /// <param name="isApproved"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult GetCompaniesData(int chartType, bool? isApproved = null)
        {
            // The series names are the active categories, while the counts below group every
            // matching company by its category, so the two lists need not line up one to one.
            var seriesNames = _companyService.GetAllCompanyCategories(showActive: true).Select(x => x.CategoryName).ToArray();

            DateTime? startDate = null;
            DateTime? endDate = null;
            // Works out a date range for the chosen period. 0 or any unknown value means all time
            // and leaves both ends null.
            switch (chartType)
            {
                // this day
                case 1:
                    startDate = DateTime.Today;
                    endDate = DateTime.Today + new TimeSpan(23, 59, 59);
                    break;

                // this week
                case 2:
                    // Weeks start on Monday. Sunday's value 0 is turned into 7, and the start
                    // moves back dayOfWeek - 1 days. So Wednesday (3) starts two days back, and
                    // Sunday (7) six days back.
                    var dayOfWeek = (int)DateTime.Today.DayOfWeek;
                    if (dayOfWeek == 0) dayOfWeek = 7;
                    startDate = DateTime.Today.AddDays(-1 * (dayOfWeek - 1));
                    endDate = DateTime.Today + new TimeSpan(23, 59, 59);
                    break;

                // this month
                case 3:
                    // The month ends on its last day at 23:59:59, found with DaysInMonth, so a
                    // 30-day month ends on day 30.
                    startDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    endDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month), 23, 59, 59);
                    break;

                // this year
                case 4:
                    startDate = new DateTime(DateTime.Today.Year, 1, 1);
                    endDate = new DateTime(DateTime.Today.Year, 12, 31, 23, 59, 59);
                    break;

                // all
                case 0:
                default:
                    break;
            }

            // A null isApproved counts companies of every status, true counts only approved ones
            // and false only rejected ones. The result is one x/y pair per category, giving the
            // category name and its company count.
            var data = _companyService.GetAllCompanies(
                    companyStatus: isApproved == null ? null : (CompanyStatus?)(isApproved.Value ? CompanyStatus.Approved : CompanyStatus.Rejected)).GroupBy(c => c.CompanyCategory).Select(cg => new
                    {
                        x = cg.Key.CategoryName,
                        y = cg.Count()
                    });
            
            return Json(new { SeriesNames = seriesNames, DashboardCharacterColors = data });
        }

        /// <summary>
        /// Company Status dagılımlarının grafigindeki datalari getirir
        /// </summary>
        /// <param name="chartType"></param>
        /// <param name="statusId"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult GetCompaniesStatusData(int chartType, int statusId)
        {
            var seriesNames = _companyService.GetAllCompanyCategories(showActive: true).Select(x => x.CategoryName).ToArray();

            // Categories take colors in order, wrapping after three: with five categories the
            // color indexes are 0, 1, 2, 0, 1.
            string[] colors = { "#59678c", "#c9ab00", "#7eb00a" };

            var _categoryColors = new Dictionary<string, string>();

            int i;
            // Category names must be distinct, since Dictionary.Add throws on a repeated key.
            for (i = 0; i < seriesNames.Length; i++)
            {
                _categoryColors.Add(seriesNames[i], colors[i % colors.Length]);
            }

            DateTime? startDate = null;
            DateTime? endDate = null;
            switch (chartType)
            {
                // this day
                case 1:
                    startDate = DateTime.Today;
                    endDate = DateTime.Today + new TimeSpan(23, 59, 59);
                    break;

                // this week
                case 2:
                    var dayOfWeek = (int)DateTime.Today.DayOfWeek;
                    if (dayOfWeek == 0) dayOfWeek = 7;
                    startDate = DateTime.Today.AddDays(-1 * (dayOfWeek - 1));
                    endDate = DateTime.Today + new TimeSpan(23, 59, 59);
                    break;

                // this month
                case 3:
                    startDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    endDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month), 23, 59, 59);
                    break;

                // this year
                case 4:
                    startDate = new DateTime(DateTime.Today.Year, 1, 1);
                    endDate = new DateTime(DateTime.Today.Year, 12, 31, 23, 59, 59);
                    break;

                // all
                case 0:
                default:
                    break;
            }

            CompanyStatus? _status = null;
            // A statusId that is not a defined CompanyStatus value is ignored, and companies of
            // every status are counted.
            if (Enum.IsDefined(typeof(CompanyStatus), statusId))
                _status = (CompanyStatus)statusId;

            // Each category entry carries its color as z.style.color, looked up by category name
            // in the map built above.
            var data = _companyService.GetAllCompanies(
                companyStatus: _status).GroupBy(c => c.CompanyCategory).Select(cg => new
                {
                    x = cg.Key.CategoryName,
                    y = cg.Count(),
                    z = new { style = new { color = _categoryColors[cg.Key.CategoryName] } }
                });

            return Json(new { SeriesNames = seriesNames, DashboardCharacterColors = data });
        }

        #endregion


        #endregion
    }
}
