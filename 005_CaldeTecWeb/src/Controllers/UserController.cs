/*
 * Serves the public account pages: sign-in and sign-out, password recovery and change, profile and
 * company editing, self-registration, account activation, and one JSON preference endpoint. Each
 * action takes the signed-in user from the work context and works through the user, company,
 * membership, setting and message services, writing activity logs and events around changes of
 * state. Most pages also load two logo pictures from PdfSettings into ViewBag. Registration is the
 * longest path: it validates uniqueness, inserts the user and then the company, links them with
 * roles, may grant package credits, sends messages and signs the new user in.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Configuration;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Data;
using CaldeTec.Services.Authentication;
using CaldeTec.Services.Common;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Events;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Membership;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Framework.Security;
using CaldeTec.Web.Framework.Security.Captcha;
using CaldeTec.Web.Framework.Security.Honeypot;
using CaldeTec.Web.Models.Users;
using System;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Media;

namespace CaldeTec.Web.Controllers
{
    public partial class UserController : BasePublicController
    {
        /// <summary>
        /// Dependencies passed in through the constructor. Every action works through these, and
        /// none of them is reassigned after construction.
        /// </summary>
        private readonly IDbContext _dbContext;
        private readonly IUserModelFactory _userModelFactory;
        private readonly IAuthenticationService _authenticationService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly IUserService _userService;
        private readonly IUserRegistrationService _userRegistrationService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IUserActivityService _userActivityService;
        private readonly IEventPublisher _eventPublisher;
        private readonly ICompanyService _companyService;
        private readonly IWorkflowMessageService _workflowMessageService;
        private readonly IEncryptionService _encryptionService;
        private readonly IStringHelper _stringHelper;
        private readonly IMembershipService _membershipService;
        private readonly ICompanyModelFactory _companyModelFactory;
        private readonly ISettingService _settingService;
        private readonly IPictureService _pictureService;
        private readonly IStoreContext _storeContext;
        /// <summary>
        /// Captcha switches: a captcha is shown or enforced on a page only when Enabled is true and
        /// that page's own Show flag is also set.
        /// </summary>
        private readonly CaptchaSettings _captchaSettings;

        /// <summary>
        /// Only stores the injected services; no work happens until an action runs.
        /// </summary>
        public UserController(
            IDbContext dbContext,
            IUserModelFactory userModelFactory,
            IAuthenticationService authenticationService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            IUserService userService,
            IUserRegistrationService userRegistrationService,
            IGenericAttributeService genericAttributeService,
            IUserActivityService userActivityService,
            IEventPublisher eventPublisher,
            ICompanyService companyService,
            IWorkflowMessageService workflowMessageService,
            IEncryptionService encryptionService,
            IStringHelper stringHelper,
            IMembershipService membershipService,
            ICompanyModelFactory companyModelFactory,
            CaptchaSettings captchaSettings,
            ISettingService settingService,
            IPictureService pictureService,
            IStoreContext storeContext)
        {
            _dbContext = dbContext;
            _userModelFactory = userModelFactory;
            _authenticationService = authenticationService;
            _localizationService = localizationService;
            _workContext = workContext;
            _userService = userService;
            _userRegistrationService = userRegistrationService;
            _genericAttributeService = genericAttributeService;
            _userActivityService = userActivityService;
            _eventPublisher = eventPublisher;
            _companyService = companyService;
            _workflowMessageService = workflowMessageService;
            _encryptionService = encryptionService;
            _stringHelper = stringHelper;
            _membershipService = membershipService;
            _companyModelFactory = companyModelFactory;
            _captchaSettings = captchaSettings;
            _storeContext = storeContext;
            _settingService = settingService;
            _pictureService = pictureService;
        }

        /// <summary>
        /// Shows the sign-in form. A visitor who is already signed in as a registered user is sent
        /// to the home page instead.
        /// </summary>
        [AllowAnonymous]
        [AppHttpsRequirement(SslRequirement.No)]
        public virtual ActionResult Login()
        {
            //already logged in?
            if (_workContext.CurrentUser != null && _workContext.CurrentUser.IsRegistered())
                return RedirectToRoute("HomePage");

            var model = new LoginModel();

            //enable remember me button by default
            model.RememberMe = true;

            //display captcha
            model.DisplayCaptcha = _captchaSettings.Enabled && _captchaSettings.ShowOnLoginPage;

            // PdfSettings holds two logo picture ids. An id of 0 or less means no picture is set,
            // so that ViewBag entry stays unset and the view must handle a missing value. The same
            // block is repeated on most pages below.
            var currentSettings = _settingService.LoadSetting<PdfSettings>();
            var logoPictureId = currentSettings.LogoPictureId;
            if (logoPictureId > 0)
                ViewBag.Logo1 = _pictureService.GetPictureUrl(logoPictureId);

            var secondLogoPictureId = currentSettings.SecondLogoPictureId;
            if (secondLogoPictureId > 0)
                ViewBag.Logo2 = _pictureService.GetPictureUrl(secondLogoPictureId);

            // Adds the demo credentials to ViewBag only when the demo setting is on.
            GetDemoUserInfo();

            // The view gets a model with RememberMe true and the captcha flag set; Email and
            // Password are filled only on postback.
            return View(model);
        }

        /// <summary>
        /// Fills ViewBag.DemoUserEmail and ViewBag.DemoUserPassword from string settings.
        /// returnDefaultValueIfNotFound is false, so a missing key yields null rather than a
        /// default. Both Login actions call it, so the values are rebuilt after a failed postback
        /// as well.
        /// </summary>
        private void GetDemoUserInfo()
        {
            var isDemo = _settingService.GetSetting("is.demo.url", returnDefaultValueIfNotFound: false);
            if (isDemo != null)
            {
                // A null or empty value is skipped before conversion, because Convert.ToBoolean on
                // a string accepts only true or false in any letter case; any other text, such as
                // 1 or yes, makes it throw FormatException.
                if (!string.IsNullOrEmpty(isDemo?.Value))
                {
                    if (Convert.ToBoolean(isDemo?.Value))
                    {
                        // Either value may still be null when its key is missing; the
                        // null-conditional ?.Value covers that.
                        ViewBag.DemoUserEmail = _settingService.GetSetting("is.demo.user.email", returnDefaultValueIfNotFound: false)?.Value;
                        ViewBag.DemoUserPassword = _settingService.GetSetting("is.demo.user.email.password", returnDefaultValueIfNotFound: false)?.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the sign-in postback. Captcha2Validator supplies captchaValid, and the action
        /// checks it itself, so a failed captcha becomes a model error and the form is shown again
        /// with its other settings.
        /// </summary>
        [HttpPost]
        [Captcha2Validator]
        [AllowAnonymous]
        public virtual ActionResult Login(LoginModel model, string returnUrl, bool captchaValid) //we will manually evaluate the captchaValid parameter. because we need to add the default model to the view for other settings.
        {
            //validate CAPTCHA
            if (_captchaSettings.Enabled && _captchaSettings.ShowOnLoginPage && !captchaValid)
            {
                // This error makes ModelState invalid, so the credentials are not checked at all
                // when the captcha fails.
                ModelState.AddModelError("", _localizationService.GetResource("Common.WrongCaptcha"));
            }

            if (ModelState.IsValid)
            {
                // ValidateUser returns a single UserLoginResults value. Only Successful signs the
                // user in; every other value adds its own localized message and falls through to
                // the form being shown again.
                var loginResult = _userRegistrationService.ValidateUser(model.Email, model.Password);

                switch (loginResult)
                {
                    case UserLoginResults.Successful:
                        {
                            // The stored user record is loaded by email and becomes the entity
                            // that is signed in and logged.
                            var user = _userService.GetUserByEmail(model.Email);

                            if (user != null)
                            {
                                // On success the action redirects, so ViewBag would not reach a
                                // page; the logo URLs are written onto the user object instead.
                                // Both are reset to empty first, so a logo removed from settings
                                // does not keep an earlier URL.
                                var currentSettings = _settingService.LoadSetting<PdfSettings>();
                                user.Logo1 = "";
                                user.Logo2 = "";
                                var logoPictureId = currentSettings.LogoPictureId;
                                if (logoPictureId > 0)
                                    user.Logo1 = _pictureService.GetPictureUrl(logoPictureId);

                                var secondLogoPictureId = currentSettings.SecondLogoPictureId;
                                if (secondLogoPictureId > 0)
                                    user.Logo2 = _pictureService.GetPictureUrl(secondLogoPictureId);
                            }


                            // The user is signed in before the event and the activity log entry
                            // are written.
                            _authenticationService.SignIn(user, model.RememberMe);

                            // Every successful sign-in resets this session flag to false.
                            Session["IsCheckedThisDayTransportVehicleDailyOutOfService"] = false;

                            //raise event       
                            _eventPublisher.Publish(new UserLoggedinEvent(user));

                            //activity log
                            _userActivityService.InsertActivity(SystemActivityLogTypes.PublicStoreLogin.SystemKeyword, _localizationService.GetResource("ActivityLog.PublicStore.Login"), user.Email);

                            // A user whose IsPasswordChanged flag is true goes to the
                            // change-password page before any return URL is used. Both
                            // ChangePassword and password recovery set the flag back to false.
                            if(user.IsPasswordChanged)
                                return RedirectToRoute("UserChangePassword");

                            // Only a non-empty local return URL is followed. For example, /orders
                            // redirects there, while an absolute URL to another host is not local
                            // and goes to the home page.
                            if (!String.IsNullOrEmpty(returnUrl) && Url.IsLocalUrl(returnUrl))
                                return Redirect(returnUrl);
                            else
                                return RedirectToRoute("HomePage");
                        }
                    case UserLoginResults.UserNotExist:
                        ModelState.AddModelError("", _localizationService.GetResource("Account.Login.WrongCredentials.UserNotExist"));
                        break;
                    case UserLoginResults.Deleted:
                        ModelState.AddModelError("", _localizationService.GetResource("Account.Login.WrongCredentials.Deleted"));
                        break;
                    case UserLoginResults.NotActive:
                        ModelState.AddModelError("", _localizationService.GetResource("Account.Login.WrongCredentials.NotActive"));
                        break;
                    case UserLoginResults.NotRegistered:
                        ModelState.AddModelError("", _localizationService.GetResource("Account.Login.WrongCredentials.NotRegistered"));
                        break;
                    case UserLoginResults.NotActivated:
                        ModelState.AddModelError("", _localizationService.GetResource("Account.Login.WrongCredentials.NotActivated"));
                        break;
                    // Any result not matched above gets the generic wrong-credentials message.
                    default:
                        ModelState.AddModelError("", _localizationService.GetResource("Account.Login.WrongCredentials"));
                        break;
                }
            }

            //If we got this far, something failed, redisplay form
            model.DisplayCaptcha = _captchaSettings.Enabled && _captchaSettings.ShowOnLoginPage;

            // ViewBag does not carry over between requests, so the demo values are loaded again
            // for the redisplayed form.
            GetDemoUserInfo();

            return View(model);
        }

        [CustomAuthorize]
        public virtual ActionResult Logout()
        {
            // The user is captured before SignOut, so its Email is still available for the
            // activity log and the logged-out event.
            var user = _workContext.CurrentUser;

            //raise logged out event       
            _eventPublisher.Publish(new UserLoggedOutEvent(_workContext.CurrentUser));

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.PublicStoreLogout.SystemKeyword,
                _localizationService.GetResource("ActivityLog.PublicStore.Logout"), user.Email);

            //external authentication
            _authenticationService.SignOut();

            // Sign-out is the last step; the event and the log entry are written while the user is
            // still authenticated.
            return RedirectToRoute("HomePage");
        }

        /// <summary>
        /// Shows the recovery form to anonymous visitors and sends registered, signed-in users to
        /// the home page.
        /// </summary>
        [AllowAnonymous]
        [AppHttpsRequirement(SslRequirement.No)]
        public virtual ActionResult PasswordRecovery()
        {
            if (_workContext.CurrentUser != null && _workContext.CurrentUser.IsRegistered())
                return RedirectToRoute("HomePage");

            var model = new PasswordRecoveryModel();
            model.DisplayCaptcha = _captchaSettings.Enabled && _captchaSettings.ShowOnPasswordRecoveryPage;

            var currentSettings = _settingService.LoadSetting<PdfSettings>();
            var logoPictureId = currentSettings.LogoPictureId;
            if (logoPictureId > 0)
                ViewBag.Logo1 = _pictureService.GetPictureUrl(logoPictureId);

            var secondLogoPictureId = currentSettings.SecondLogoPictureId;
            if (secondLogoPictureId > 0)
                ViewBag.Logo2 = _pictureService.GetPictureUrl(secondLogoPictureId);
            return View(model);
        }

        /// <summary>
        /// Runs only when the form is posted by the send-email button. It shares the
        /// PasswordRecovery action name with the GET page.
        /// </summary>
        [HttpPost]
        [ActionName("PasswordRecovery")]
        [FormValueRequired("send-email")]
        [Captcha2Validator]
        [AllowAnonymous]
        [PublicAntiForgery(false)]
        public virtual ActionResult PasswordRecoverySend(PasswordRecoveryModel model, bool captchaValid)
        {
            if (_workContext.CurrentUser != null && _workContext.CurrentUser.IsRegistered())
                return RedirectToRoute("HomePage");

            //validate CAPTCHA
            if (_captchaSettings.Enabled && _captchaSettings.ShowOnPasswordRecoveryPage && !captchaValid)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Common.WrongCaptcha"));
            }

            // On a captcha or validation failure the form is returned without looking up the
            // email.
            if (!ModelState.IsValid)
            {
                return View(model);
            }

            var user = _userService.GetUserByEmail(model.Email);
            // A message is sent only for a user who exists, is active and is not deleted. Every
            // other case shows the email-not-found result.
            if(user != null && user.IsActive && !user.IsDeleted)
            {
                // Each request makes a new GUID token, which overwrites any earlier value under
                // PasswordRecoveryToken.
                var guid = System.Guid.NewGuid();
                _genericAttributeService.SaveAttribute<string>(user, SystemUserAttributeNames.PasswordRecoveryToken, guid.ToString());
                // The generation time is taken from DateTime.Now, which is local time. Token and
                // time are both saved before the message is sent.
                DateTime? dateGenerated = System.DateTime.Now;
                _genericAttributeService.SaveAttribute(user, SystemUserAttributeNames.PasswordRecoveryTokenDateGenerated, dateGenerated);
                _workflowMessageService.SendUserPasswordRecoveryMessage(user, _workContext.WorkingLanguage.Id);

                model.Result = _localizationService.GetResource("Account.PasswordRecovery.EmailHasBeenSent");
            }
            else
            {
                model.Result = _localizationService.GetResource("Account.PasswordRecovery.EmailNotFound");
            }

            return View(model);
        }

        [AllowAnonymous]
        [AppHttpsRequirement(SslRequirement.No)]
        public virtual ActionResult PasswordRecoveryConfirm(string token, string email)
        {
            // An unknown email goes to the home page without any message.
            var user = _userService.GetUserByEmail(email);
            if (user == null)
                return RedirectToRoute("HomePage");

            var model = new PasswordRecoveryConfirmModel();
            // Both checks always run. If the token is wrong and the link has also expired, the
            // expired text is assigned last and is the one shown.
            if (!user.IsPasswordRecoveryTokenValid(token))
            {
                model.DisablePasswordChanging = true;
                model.ResultText = _localizationService.GetResource("Account.PasswordRecovery.WrongToken");
            }
            //validate token expiration date
            if (user.IsPasswordRecoveryLinkExpired())
            {
                model.DisablePasswordChanging = true;
                model.ResultText = _localizationService.GetResource("Account.PasswordRecovery.LinkExpired");
            }

            var currentSettings = _settingService.LoadSetting<PdfSettings>();
            var logoPictureId = currentSettings.LogoPictureId;
            if (logoPictureId > 0)
                ViewBag.Logo1 = _pictureService.GetPictureUrl(logoPictureId);

            var secondLogoPictureId = currentSettings.SecondLogoPictureId;
            if (secondLogoPictureId > 0)
                ViewBag.Logo2 = _pictureService.GetPictureUrl(secondLogoPictureId);

            return View(model);
        }

        /// <summary>
        /// Sets the new password from the recovery link. The token and expiry checks are repeated
        /// here, each returning early, so a posted form passes the same checks the GET page
        /// applies.
        /// </summary>
        [HttpPost, ActionName("PasswordRecoveryConfirm")]
        [FormValueRequired("set-password")]
        [PublicAntiForgery(false)]
        [AllowAnonymous]
        public virtual ActionResult PasswordRecoveryConfirmPOST(string token, string email, PasswordRecoveryConfirmModel model)
        {
            var user = _userService.GetUserByEmail(email);
            if (user == null)
                return RedirectToRoute("HomePage");

            //validate token
            if (!user.IsPasswordRecoveryTokenValid(token))
            {
                model.DisablePasswordChanging = true;
                model.ResultText = _localizationService.GetResource("Account.PasswordRecovery.WrongToken");
                model.Result = false;
                return View(model);
            }

            //validate token expiration date
            if (user.IsPasswordRecoveryLinkExpired())
            {
                model.DisablePasswordChanging = true;
                model.ResultText = _localizationService.GetResource("Account.PasswordRecovery.LinkExpired");
                model.Result = false;
                return View(model);
            }

            // Password rules are applied only after the token passes, so an invalid link never
            // reaches ChangePassword.
            if (ModelState.IsValid)
            {
                // Recovery passes false with no old password and keeps the user's current
                // PasswordFormat. ChangePassword below passes true with the old password and
                // PasswordFormat.Encrypted.
                var response = _userRegistrationService.ChangePassword(new ChangePasswordRequest(email,
                    false, user.PasswordFormat, model.NewPassword));
                if (response.Success)
                {
                    // After a successful change, the stored recovery token is set to an empty
                    // string.
                    _genericAttributeService.SaveAttribute(user, SystemUserAttributeNames.PasswordRecoveryToken, "");

                    // Clears the forced-change flag, so the next sign-in no longer redirects to
                    // UserChangePassword.
                    user.IsPasswordChanged = false;
                    _userService.UpdateUser(user);

                    model.DisablePasswordChanging = false;
                    model.ResultText = _localizationService.GetResource("Account.PasswordRecovery.PasswordHasBeenChanged");
                    model.Result = true;
                }
                else
                {
                    // Only the first error is shown. ResultText is null if Errors is empty.
                    model.ResultText = response.Errors.FirstOrDefault();
                    model.Result = false;
                }

                return View(model);
            }
            return View(model);
        }

        /// <summary>
        /// Shows the profile form. PrepareUserInfoModel fills the model from the current user.
        /// </summary>
        [CustomAuthorize]
        [AppHttpsRequirement(SslRequirement.No)]
        [NoCache]
        public virtual ActionResult Info()
        {
            if (!_workContext.CurrentUser.IsRegistered())
                return new HttpUnauthorizedResult();

            var user = _workContext.CurrentUser;
            var model = new UserInfoModel();
            _userModelFactory.PrepareUserInfoModel(model, user, false);

            return View(model);
        }

        /// <summary>
        /// Saves the profile when the form is posted by save-info-button. ValidateInput(false) lets
        /// field values that contain markup pass request validation.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save-info-button")]
        [ValidateInput(false)]
        [PublicAntiForgery(false)]
        [CustomAuthorize]
        [NoCache]
        public virtual ActionResult Info(UserInfoModel model, FormCollection form)
        {
            if (!_workContext.CurrentUser.IsRegistered())
                return new HttpUnauthorizedResult();

            var user = _workContext.CurrentUser;

            try
            {
                if (ModelState.IsValid)
                {
                    user.ProfilePictureId = model.PictureId;
                    // CountryId, CityId and TownId are nullable on the model. If any of them is
                    // null, .Value throws InvalidOperationException, UpdateUser is never reached,
                    // and the catch turns the exception into a form error.
                    user.CountryId = model.CountryId.Value;
                    user.CityId = model.CityId.Value;
                    user.TownId = model.TownId.Value;
                    user.Address1 = model.Address1;
                    user.Address2 = model.Address2;
                    user.DistrictName = model.DistrictName;
                    user.IDNumber = model.IDNumber;
                    user.FirstName = model.FirstName;
                    user.LastName = model.LastName;
                    user.MobilePhone = model.MobilePhone;
                    user.Phone2 = model.Phone2;
                    _userService.UpdateUser(user);

                    //activity log
                    _userActivityService.InsertActivity(SystemActivityLogTypes.AccountUserInfoUpdated.SystemKeyword, _localizationService.GetResource("ActivityLog.UserInfo.Updated"));

                    // The notification is set before the redirect, so it appears after the full
                    // reload of the UserInfo route.
                    SuccessNotification(_localizationService.GetResource("Account.UserInfo.Updated"));

                    //redirect to the current page using full refresh
                    return RedirectToRoute("UserInfo");
                }
            }
            catch (Exception exc)
            {
                // Any exception raised while saving is shown as a form error instead of an error
                // page.
                ModelState.AddModelError("", exc.Message);
            }

            // The model is filled again after a failure, so the data the form's view needs is
            // available again.
            _userModelFactory.PrepareUserInfoModel(model, user, false);

            return View(model);
        }

        /// <summary>
        /// Posted from the profile form by the sendverificationmail button. It sends the activation
        /// message for the current user in the working language, then returns to the profile page.
        /// </summary>
        [HttpPost]
        [ActionName("Info")]
        [FormValueRequired("sendverificationmail")]
        [PublicAntiForgery(false)]
        [AllowAnonymous]
        public virtual ActionResult SendVerificationMail(UserInfoModel model)
        {
            _workflowMessageService.SendUserEmailActivationMessage(_workContext.CurrentUser, _workContext.WorkingLanguage.Id);

            SuccessNotification(_localizationService.GetResource("Account.VerificaitonMail.Sent"));

            return RedirectToRoute("UserInfo");
        }

        [CustomAuthorize]
        [AppHttpsRequirement(SslRequirement.No)]
        [NoCache]
        public virtual ActionResult CompanyInfo()
        {
            // Only company administrators can see the company form; others get the access-denied
            // view.
            if (!_workContext.CurrentUser.IsCompanyAdministrator())
                return AccessDeniedView();

            var user = _workContext.CurrentUser;
            var model = new CompanyInfoModel();
            // The form is built from the Company entity attached to the current user.
            _companyModelFactory.PrepareCompanyInfoModel(model, user.Company);

            return View(model);
        }

        [HttpPost]
        [ValidateInput(false)]
        [PublicAntiForgery(false)]
        [CustomAuthorize]
        [NoCache]
        public virtual ActionResult CompanyInfo(CompanyInfoModel model, FormCollection form)
        {
            if (!_workContext.CurrentUser.IsCompanyAdministrator())
                return AccessDeniedView();

            var user = _workContext.CurrentUser;

            try
            {
                if (ModelState.IsValid)
                {
                    // The posted values overwrite the current user's Company entity field by
                    // field.
                    user.Company.PictureId = model.CompanyPictureId;
                    user.Company.CompanyName = model.CompanyName;
                    user.Company.Phone = model.CompanyPhone;
                    user.Company.Fax = model.CompanyFax;
                    user.Company.Address = model.CompanyAddress;
                    user.Company.CountryId = model.CompanyCountryId;
                    user.Company.CityId = model.CompanyCityId;
                    user.Company.TownId = model.CompanyTownId;
                    user.Company.PostalCode = model.CompanyPostalCode;
                    user.Company.TaxNumber = model.TaxNumber;
                    user.Company.TaxOffice = model.TaxOffice;

                    // The company changes are saved through UpdateUser on the owning user; no
                    // separate company update call is made here.
                    _userService.UpdateUser(user);

                    //activity log
                    _userActivityService.InsertActivity(SystemActivityLogTypes.AccountCompanyInfoUpdated.SystemKeyword, _localizationService.GetResource("ActivityLog.CompanyInfo.Updated"));

                    SuccessNotification(_localizationService.GetResource("Account.CompanyInfo.Updated"));

                    //redirect to the current page using full refresh
                    return RedirectToAction("CompanyInfo");
                }
            }
            catch (Exception exc)
            {
                ModelState.AddModelError("", exc.Message);
            }

            // After a failure, the model is filled again from the user's company.
            _companyModelFactory.PrepareCompanyInfoModel(model, user.Company);

            return View(model);
        }

        [CustomAuthorize]
        [AppHttpsRequirement(SslRequirement.No)]
        [NoCache]
        public virtual ActionResult ChangePassword()
        {
            // Besides CustomAuthorize, the current user must also be registered; otherwise the
            // result is 401 Unauthorized.
            if (!_workContext.CurrentUser.IsRegistered())
                return new HttpUnauthorizedResult();

            var model = new ChangePasswordModel();

            var currentSettings = _settingService.LoadSetting<PdfSettings>();
            var logoPictureId = currentSettings.LogoPictureId;
            if (logoPictureId > 0)
                ViewBag.Logo1 = _pictureService.GetPictureUrl(logoPictureId);

            var secondLogoPictureId = currentSettings.SecondLogoPictureId;
            if (secondLogoPictureId > 0)
                ViewBag.Logo2 = _pictureService.GetPictureUrl(secondLogoPictureId);

            return View(model);
        }

        [HttpPost]
        [PublicAntiForgery(false)]
        [CustomAuthorize]
        [NoCache]
        public virtual ActionResult ChangePassword(ChangePasswordModel model)
        {
            if (!_workContext.CurrentUser.IsRegistered())
                return new HttpUnauthorizedResult();

            var user = _workContext.CurrentUser;
            if (ModelState.IsValid)
            {
                // true is passed together with OldPassword, and the new password is always stored
                // in PasswordFormat.Encrypted, whatever format the user had before.
                var changePasswordRequest = new ChangePasswordRequest(user.Email,
                    true, PasswordFormat.Encrypted, model.NewPassword, model.OldPassword);
                var changePasswordResult = _userRegistrationService.ChangePassword(changePasswordRequest);
                if (changePasswordResult.Success)
                {
                    // Clearing IsPasswordChanged ends the redirect that Login applies while the
                    // flag is set.
                    user.IsPasswordChanged = false;
                    _userService.UpdateUser(user);

                    model.Result = _localizationService.GetResource("Account.ChangePassword.Success");

                    //activity log
                    _userActivityService.InsertActivity(SystemActivityLogTypes.AccountChangePassword.SystemKeyword, _localizationService.GetResource("ActivityLog.Account.ChangePassword"), _workContext.CurrentUser.Email);

                    SuccessNotification(_localizationService.GetResource("Account.ChangePassword.Success"));

                    // The action redirects, so model.Result set above is never shown. The
                    // SuccessNotification carries the message instead.
                    return RedirectToRoute("HomePage");
                }
                else
                {
                    //Shows every error in errors of the ChangePasswordResult.
                    foreach (var error in changePasswordResult.Errors)
                    {
                        // Every error from the result is added under the empty key, so they all
                        // appear in the form's summary.
                        ModelState.AddModelError("", error);
                    }
                }
            }

            return View(model);
        }

        [AllowAnonymous]
        [AppHttpsRequirement(SslRequirement.No)]
        public virtual ActionResult Register(string subscriptionToken = null, string email = null)
        {
            // Any signed-in user goes to the home page here, whether registered or not.
            if (_workContext.CurrentUser != null)
            {
                return RedirectToRoute("HomePage");
            }

            var model = new RegisterModel();
            // The first package returned for priceCurrencyId 0 is preselected. SelectedPackageId
            // stays null when no packages exist.
            var allMembershipPackages = _membershipService.GetAllMembershipPackages(priceCurrencyId: 0);
            var selectedPackage = allMembershipPackages.FirstOrDefault();
            if(selectedPackage != null)
            {
                model.SelectedPackageId = selectedPackage.Id;
            }
            // Fills the rest of the registration form. The failed-postback path calls it again.
            _userModelFactory.PrepareRegisterModel(model);

            var currentSettings = _settingService.LoadSetting<PdfSettings>();
            var logoPictureId = currentSettings.LogoPictureId;
            if (logoPictureId > 0)
                ViewBag.Logo1 = _pictureService.GetPictureUrl(logoPictureId);

            var secondLogoPictureId = currentSettings.SecondLogoPictureId;
            if (secondLogoPictureId > 0)
                ViewBag.Logo2 = _pictureService.GetPictureUrl(secondLogoPictureId);
            return View(model);
        }

        /// <summary>
        /// Creates the user, the company and any starter credits in one postback. Each check below
        /// adds a model error instead of returning, so all problems are reported together.
        /// </summary>
        [HttpPost]
        [Captcha2Validator]
        [HoneypotValidator]
        [PublicAntiForgery(false)]
        [ValidateInput(false)]
        public virtual ActionResult Register(RegisterModel model, bool captchaValid, FormCollection form, string subscriptionToken = null, string email = null) //We will manually evaluate the captchaValid parameter. Because in latest asp.net mvc versions, properties with default values in model cause getting this value True and captchaValid incorrectly.
        {
            // A signed-in session cannot register a second account.
            if (_workContext.CurrentUser != null)
            {
                return RedirectToRoute("HomePage");
            }

            //validate CAPTCHA
            if (_captchaSettings.Enabled && _captchaSettings.ShowOnRegistrationPage && !captchaValid)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Common.WrongCaptcha"));
            }

            // The category is needed later to find the company admin role. If it is missing, the
            // model error stops registration before that point.
            var companyCategory = _companyService.GetCompanyCategoryById(model.CompanyCategoryId);
            if (companyCategory == null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Companies.Categories.NotFound"));

            // The company name and the tax number must each be unused by every existing company,
            // and the email by every existing user.
            if (_companyService.GetAllCompanies(companyName: model.CompanyName).FirstOrDefault() != null)
                ModelState.AddModelError("", _localizationService.GetResource("Account.Register.Fields.CompanyName.Exists"));

            if (_companyService.GetAllCompanies(taxNumber: model.TaxNumber).FirstOrDefault() != null)
                ModelState.AddModelError("", _localizationService.GetResource("Account.Register.Fields.TaxNumber.Exists"));

            if (_userService.GetUserByEmail(model.Email) != null)
                ModelState.AddModelError("", _localizationService.GetResource("Account.Register.Fields.Email.Exists"));

            if (!model.IsAccepted)
                ModelState.AddModelError("", _localizationService.GetResource("Account.Register.Fields.IsAccepted.Unchecked"));

            if (ModelState.IsValid)
            {
                // The working language's culture is used to title-case the names.
                CultureInfo trCulture = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
                TextInfo myTi = trCulture.TextInfo;

                //Added to submit randomly generated passwords. Because of the team requirement to disable password but let users login.
                string password = _stringHelper.CreateUniqueString(8);
                // The generated 8-character password is stored only through EncryptText; the plain
                // value goes to the welcome message below. ToTitleCase leaves words that are all
                // capitals unchanged, so names are lowercased first: ANNE becomes anne and then
                // Anne. The email is also stored in lower case.
                var user = new User
                {
                    Email = model.Email.ToLower(),
                    Password = _encryptionService.EncryptText(password),   //Automatically created for user but still set's this to db with total random chars.
                    IsPasswordChanged = false,                             //When the user tries to login, she/he would still be able to provide the generated password.
                                                                           //Status message will force them to change their password.
                    IsActive = true,
                    IsDeleted = false,
                    IsSystemAccount = false,
                    UserAddedDate = System.DateTime.Now,
                    LastActivityDate = System.DateTime.Now,
                    IsMainContactPerson = true,
                    IsTruckDriver = false,
                    FirstName = myTi.ToTitleCase(model.FirstName.ToLower()),
                    LastName = myTi.ToTitleCase(model.LastName.ToLower()),
                    MobilePhone = model.MobilePhone
                };

                // The user is inserted before the company, so its Id can be recorded as
                // RegisteredByUserId. The attributes below are then attached to a stored entity.
                _userService.InsertUser(user);

                //Since the email validation part is removed, we need to do something for this token. So automatically validating the new registered user.
                _genericAttributeService.SaveAttribute(user, SystemUserAttributeNames.AccountActivationToken, Guid.NewGuid().ToString());

                // New users start with RememberLastTransportRequestBiddingInfo on;
                // SaveUserRememberLastBiddingInfo changes it later.
                _genericAttributeService.SaveAttribute<bool>(user, SystemUserAttributeNames.RememberLastTransportRequestBiddingInfo, true);

                //add to 'company administrator' role which is assigned for Company Category == shipping company role
                var userRole = companyCategory.CompanyCategoryUserRoles.FirstOrDefault(x => x.UserRole.IsCompanyAdminRole).UserRole;

                // A category with no company admin role ends registration with an AppException
                // naming the role.
                if (userRole == null)
                    throw new AppException($"'{CaldeTec.Core.Domain.Users.SystemUserRoleNames.CompanyAdministrator}' " + _localizationService.GetResource("web.role.could.not.be.loaded"));

                user.UserRoles.Add(userRole);

                //Register its company
                var company = new Core.Domain.Companies.Company
                {
                    CompanyName = model.CompanyName.ToUpper(),
                    CompanyCategoryId = model.CompanyCategoryId,
                    RegisteredByUserId = user.Id,
                    Phone = model.CompanyPhone,
                    TaxNumber = model.TaxNumber,
                    TransportInsuranceEnabled = false,
                    CompanyStatus = CompanyStatus.Approved
                };

                // The company is inserted already Approved, and its Id is linked to the user
                // below.
                _companyService.InsertCompany(company);

                //add to 'client' role to be able to post / update transport requests and respond to vehicles
                var userRoleClient = _userService.GetUserRoleBySystemName(CaldeTec.Core.Domain.Users.SystemUserRoleNames.SystemClient);

                if (userRoleClient == null)
                    throw new AppException($"'{CaldeTec.Core.Domain.Users.SystemUserRoleNames.SystemClient}' " + _localizationService.GetResource("web.role.could.not.be.loaded"));

                user.UserRoles.Add(userRoleClient);
                // One UpdateUser call saves both added roles, the category's company admin role
                // and SystemClient, together with the new CompanyId.
                user.CompanyId = company.Id;
                _userService.UpdateUser(user);

                if(model.SelectedPackageId.HasValue)
                {
                    // Credits are granted only for a positive package id and a category other than
                    // TurkishPostTransportCompany. A package id that is not found is skipped
                    // without an error.
                    if(model.SelectedPackageId.Value > 0 && model.CompanyCategoryId != (int)CompanyCategoryEnum.TurkishPostTransportCompany)
                    {
                        var package = _membershipService.GetMembershipPackageById(model.SelectedPackageId.Value);
                        if(package != null)
                        {
                            //add credits for selected packet
                            company.CurrentCredits += package.CreditsCount;
                            // CurrentCredits rises by the package's CreditsCount. For example, a
                            // new company at 0 that picks a 50-credit package ends at 50.
                            _companyService.UpdateCompany(company);
                            // The transaction records the package name, price, currency and
                            // credits, and is stored already approved by the new user.
                            var userCreditTransaction = new Core.Domain.Membership.UserCreditTransaction
                            {
                                UserId = user.Id,
                                Description = package.PackageName,
                                PackageId = package.Id,
                                PricePaid = package.PackagePrice,
                                PriceCurrencyId = package.PriceCurrencyId,
                                Credits = package.CreditsCount,
                                IsApproved = true,
                                ApprovedByUserId = user.Id, //the user has paid the money in the gateway so we accept that he has really deposited
                                IsDeleted = false
                            };

                            _membershipService.InsertUserCreditTransaction(userCreditTransaction);
                        }
                    }
                }

                //notifications
                _workflowMessageService.SendUserWelcomeMessage(user, password, _workContext.WorkingLanguage.Id);

                // Both messages are sent after the credits step, so the company record already
                // holds its final values.
                _workflowMessageService.SendCompanyNewRegistrationMessage(company, _workContext.WorkingLanguage.Id); //if users finished registration and company is a new register, notify the admins.

                //Since the email validation part is removed, we need to do something for this token. So automatically sign in the new registered user.
                _authenticationService.SignIn(user, true);

                //Progress to result page after success login.
                return RedirectToAction("RegisterResult");
            }

            //If we got this far, something failed, redisplay form
            _userModelFactory.PrepareRegisterModel(model); //Re-filled country company category

            // Reached only on failure; the model keeps the posted values, and PrepareRegisterModel
            // has refilled the rest.
            return View(model);
        }

        /// <summary>
        /// Result page after registration. It relies on the sign-in done by Register and only loads
        /// the logos.
        /// </summary>
        [NoCache]
        [CustomAuthorize]
        public virtual ActionResult RegisterResult()
        {
            var currentSettings = _settingService.LoadSetting<PdfSettings>();
            var logoPictureId = currentSettings.LogoPictureId;
            if (logoPictureId > 0)
                ViewBag.Logo1 = _pictureService.GetPictureUrl(logoPictureId);

            var secondLogoPictureId = currentSettings.SecondLogoPictureId;
            if (secondLogoPictureId > 0)
                ViewBag.Logo2 = _pictureService.GetPictureUrl(secondLogoPictureId);
            return View();
        }

        /// <summary>
        /// Handles the activation link. Register stores a new GUID under AccountActivationToken,
        /// and this action clears it once it matches.
        /// </summary>
        [AllowAnonymous]
        [AppHttpsRequirement(SslRequirement.No)]
        [NoCache]
        public virtual ActionResult AccountActivation(string token, string email)
        {
            var user = _userService.GetUserByEmail(email);
            if (user == null)
                return RedirectToRoute("HomePage");

            // An empty stored token means the account was already activated, so a result view is
            // shown and nothing is changed.
            var cToken = user.GetAttribute<string>(SystemUserAttributeNames.AccountActivationToken);
            if (String.IsNullOrWhiteSpace(cToken))
            {
                var model = new AccountActivationModel()
                {
                    Result = false,
                    ResultText = _localizationService.GetResource("Account.AccountActivation.AlreadyActivated")
                };
                return View(model);
            }

            // The comparison ignores letter case. A missing or different token goes to the home
            // page without changes.
            if (!cToken.Equals(token, StringComparison.InvariantCultureIgnoreCase))
                return RedirectToRoute("HomePage");

            ////activate user account
            _genericAttributeService.SaveAttribute(user, SystemUserAttributeNames.AccountActivationToken, "");

            //Send welcome message.
            _workflowMessageService.SendUserEmailValidationMessage(user, _workContext.WorkingLanguage.Id);

            // Logos are loaded only on the success path; the already-activated view returned above
            // has none.
            var _model = new AccountActivationModel()
            {
                Result = true,
                ResultText = _localizationService.GetResource("Account.AccountActivation.Activated")
            };
            var currentSettings = _settingService.LoadSetting<PdfSettings>();
            var logoPictureId = currentSettings.LogoPictureId;
            if (logoPictureId > 0)
                ViewBag.Logo1 = _pictureService.GetPictureUrl(logoPictureId);

            var secondLogoPictureId = currentSettings.SecondLogoPictureId;
            if (secondLogoPictureId > 0)
                ViewBag.Logo2 = _pictureService.GetPictureUrl(secondLogoPictureId);
            return View(_model);
        }

        /// <summary>
        /// AJAX endpoint that stores the remember-bidding-info preference for the current user and
        /// returns JSON with success and error fields.
        /// </summary>
        [HttpPost]
        [CustomAuthorize]
        public virtual ActionResult SaveUserRememberLastBiddingInfo(bool remember)
        {
            // The defaults describe a failure and are replaced only when a current user exists, in
            // which case error becomes an empty string.
            bool isSucceeded = false;
            string errorMessage = _localizationService.GetResource("web.user.not.found");
            if(_workContext.CurrentUser != null)
            {
                //User input the most common transport request info for next time!
                _genericAttributeService.SaveAttribute<bool>(_workContext.CurrentUser, SystemUserAttributeNames.RememberLastTransportRequestBiddingInfo, remember);
                isSucceeded = true;
                errorMessage = "";
            }

            // Returns the result object directly; a POST needs no JsonRequestBehavior setting.
            return Json(new { success = isSucceeded, error = errorMessage });
        }
    }
}
