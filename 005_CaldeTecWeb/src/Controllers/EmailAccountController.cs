/*
 * Admin pages for managing outgoing email accounts, where each action first checks the
 * ManageEmailAccounts permission before touching data. List renders or feeds a grid of accounts,
 * flagging the one whose id matches the DefaultEmailAccountId setting, and the GET variant can
 * also change that default. Create and Edit map between EmailAccountModel and the entity, log an
 * activity, and then redirect either back to the edit form or to the list, depending on which save
 * button was pressed. SendTestEmail shares the Edit action name and sends a fixed message through
 * the chosen account. DeleteItem answers with JSON for script callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Messages;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class EmailAccountController : BaseSystemController
    {
        #region Fields

        private readonly IEmailAccountService _emailAccountService;
        private readonly ISettingService _settingService;
        private readonly IEmailSender _emailSender;
        private readonly IPermissionService _permissionService;
        private readonly IStoreContext _storeContext;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// The loaded settings object; List changes DefaultEmailAccountId on it and then saves it
        /// through the setting service.
        /// </summary>
        private readonly EmailAccountSettings _emailAccountSettings;

        #endregion

        #region Constructors

        public EmailAccountController(IEmailAccountService emailAccountService,
            ISettingService settingService,
            IEmailSender emailSender,
            IPermissionService permissionService,
            IStoreContext storeContext,
            IUserActivityService userActivityService,
            ILocalizationService localizationService,
            EmailAccountSettings emailAccountSettings)
        {
            this._emailAccountService = emailAccountService;
            this._emailSender = emailSender;
            this._settingService = settingService;
            this._permissionService = permissionService;
            this._storeContext = storeContext;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._emailAccountSettings = emailAccountSettings;
        }

        #endregion

        #region Methods
        /// <summary>
        /// The optional id selects a new default account. For example, List("4") makes account 4
        /// the default if it exists, while an unknown id is ignored and the list renders unchanged.
        /// </summary>
        public ActionResult List(string id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageEmailAccounts))
                return AccessDeniedView();

            if (!string.IsNullOrEmpty(id))
            {
                // Convert.ToInt32 throws FormatException on non-numeric text, so a malformed id
                // fails the request rather than being ignored.
                int emailAccountId = Convert.ToInt32(id);
                if (_emailAccountService.GetEmailAccountById(emailAccountId) != null)
                {
                    _emailAccountSettings.DefaultEmailAccountId = emailAccountId;
                    // The setting is changed before the models are built, so the
                    // IsDefaultEmailAccount flags below already reflect the new default.
                    _settingService.SaveSetting(_emailAccountSettings);
                }
            }

            var emailAccounts = _emailAccountService.GetAllEmailAccounts()
                .Select(x => x.ToModel()).ToList();

            foreach (var emailAccount in emailAccounts)
            {
                // At most one row is marked, since ids are compared to a single default id; if
                // none matches, no row is flagged.
                emailAccount.IsDefaultEmailAccount = emailAccount.Id == _emailAccountSettings.DefaultEmailAccountId;
            }

            // All accounts go into a single page, and Total equals the row count because no paging
            // is applied.
            var gridModel = new GridModel<EmailAccountModel>
            {
                Data = emailAccounts,
                Total = emailAccounts.Count()
            };

            return View(gridModel);
        }

        /// <summary>
        /// Ajax counterpart of the GET List: rebuilds the same flagged list and returns it as JSON
        /// instead of a view.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult List(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageEmailAccounts))
                return AccessDeniedView();

            var emailAccounts = _emailAccountService.GetAllEmailAccounts()
                .Select(x => x.ToModel()).ToList();
            foreach (var emailAccount in emailAccounts)
            {
                emailAccount.IsDefaultEmailAccount = emailAccount.Id == _emailAccountSettings.DefaultEmailAccountId;
            }

            var gridModel = new GridModel<EmailAccountModel>
            {
                Data = emailAccounts,
                Total = emailAccounts.Count()
            };

            return Json(gridModel);
        }

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageEmailAccounts))
                return AccessDeniedView();

            var model = new EmailAccountModel();
            return View(model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing from whether save-continue was the button
        /// posted.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public ActionResult Create(EmailAccountModel model, bool continueEditing)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageEmailAccounts))
                return AccessDeniedView();

            // On invalid input the posted model is redisplayed, so the user's entries and
            // validation messages stay on screen.
            if (ModelState.IsValid)
            {
                var emailAccount = model.ToEntity();
                _emailAccountService.InsertEmailAccount(emailAccount);
                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.EmailAccountInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.EmailAccounts.Insert"), emailAccount.FriendlyName);

                SuccessNotification(_localizationService.GetResource("Web.EmailAccounts.Inserted"));
                // The Edit redirect reads emailAccount.Id after InsertEmailAccount has run.
                return continueEditing ? RedirectToAction("Edit", new { id = emailAccount.Id }) : RedirectToAction("List");
            }

            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageEmailAccounts))
                return AccessDeniedView();

            var emailAccount = _emailAccountService.GetEmailAccountById(id);
            if (emailAccount == null)
            {
                //No email account found with the specified id
                ErrorNotification(_localizationService.GetResource("Web.EmailAccounts.NotFound"));
                return RedirectToAction("List");
            }

            var model = emailAccount.ToModel();

            return View(model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        [FormValueRequired("save", "save-continue")]
        public ActionResult Edit(EmailAccountModel model, bool continueEditing)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageEmailAccounts))
                return AccessDeniedView();

            // The entity is reloaded by the posted Id, so ToEntity copies the form values onto the
            // existing record rather than building a new one.
            var emailAccount = _emailAccountService.GetEmailAccountById(model.Id);
            if (emailAccount == null)
            {
                //No email account found with the specified id
                ErrorNotification(_localizationService.GetResource("Web.EmailAccounts.NotFound"));
                return RedirectToAction("List");
            }

            if (ModelState.IsValid)
            {
                emailAccount = model.ToEntity(emailAccount);
                _emailAccountService.UpdateEmailAccount(emailAccount);
                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.EmailAccountUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.EmailAccounts.Update"), emailAccount.FriendlyName);

                SuccessNotification(_localizationService.GetResource("Web.EmailAccounts.Updated"));
                return continueEditing ? RedirectToAction("Edit", new { id = emailAccount.Id }) : RedirectToAction("List");
            }


            //If we got this far, something failed, redisplay form
            return View(model);
        }

        /// <summary>
        /// ActionName("Edit") lets the edit form's test-email button post to the same URL, and
        /// FormValueRequired selects this method when sendtestemail is present.
        /// </summary>
        [HttpPost, ActionName("Edit")]
        [FormValueRequired("sendtestemail")]
        public ActionResult SendTestEmail(EmailAccountModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageEmailAccounts))
                return AccessDeniedView();

            var emailAccount = _emailAccountService.GetEmailAccountById(model.Id);
            if (emailAccount == null)
            {
                //No email account found with the specified id
                ErrorNotification(_localizationService.GetResource("Web.EmailAccounts.NotFound"));
                return RedirectToAction("List");
            }

            try
            {
                // A missing recipient is raised as an exception, so it ends in the same error
                // notification as a failed send.
                if (String.IsNullOrWhiteSpace(model.SendTestEmailTo))
                    throw new Exception(_localizationService.GetResource("Web.EmailAccounts.Fields.SendTestEmailTo.Required"));

                var fromAddress = emailAccount.Email;
                // The subject is the current store name, a space, then the localized test subject;
                // a store named Shop gives "Shop " followed by that text.
                var subject = string.Format("{0} {1}", _storeContext.CurrentStore.Name, _localizationService.GetResource("Web.EmailAccounts.TestMail.Subject"));
                var body = _localizationService.GetResource("Web.EmailAccounts.TestMail.Body");

                // The account's own address and display name are used as the sender, so the test
                // goes through that account's configuration.
                _emailSender.SendEmail(emailAccount, subject, body, fromAddress, emailAccount.DisplayName, model.SendTestEmailTo, null);

                SuccessNotification(_localizationService.GetResource("Web.EmailAccounts.TestMail.Sent"), false);
            }
            catch (Exception exc)
            {
                ErrorNotification(exc.Message, false);
            }

            // The form is redisplayed after both success and failure instead of redirecting, which
            // keeps the typed recipient address.
            return View(model);
        }

        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            bool result = false;
            string message = _localizationService.GetResource("web.common.no.access");
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageEmailAccounts))
                return AccessDeniedView();

            var emailAccount = _emailAccountService.GetEmailAccountById(id);
            if (emailAccount == null)
            {
                //No email account found with the specified id
                message = _localizationService.GetResource("Web.EmailAccounts.NotFound");
                // An unknown id is reported as result false with a not-found message, not as an
                // error status.
                return Json(new { result, message });
            }

            try
            {
                // The name is read before deletion so the activity log entry can still cite it
                // afterwards.
                var friendlyName = emailAccount.FriendlyName;
                _emailAccountService.DeleteEmailAccount(emailAccount);
                result = true;
                message = "";
                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.EmailAccountDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.EmailAccounts.Deleted"), friendlyName);
            }
            catch (Exception exc)
            {
                // Any failure from the delete becomes result false plus the exception text for the
                // caller to show.
                result = false;
                message = exc.Message;
            }

            return Json(new { result, message });
        }

        #endregion
    }
}
