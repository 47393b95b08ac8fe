/*
 * Serves the admin pages and the grid and drop-down endpoints for banks and their bank accounts,
 * covering listing, creating, viewing, editing and deleting. Most actions first check a permission
 * through the permission service: ManageBanks for banks and ManageBankAccounts for accounts. They
 * then load entities through the bank account service and map them to or from view models with the
 * ToModel and ToEntity extensions. Every write stamps LastUpdatedByUserId with the work context's
 * current user before calling the service, and then records an activity log entry. The grid delete
 * actions call the matching list action and return its JSON as their response.
 */
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Accounting;
using CaldeTec.Services.BankAccounts;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.BankAccounts;
using CaldeTec.Web.Models.Common;
using Telerik.Web.Mvc;
using System.Web.Mvc;
using System.Linq;
using System;
using CaldeTec.Core.Domain.BankAccounts;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Every form view's model first passes through the model factory. Grid and AJAX actions answer
    /// with JSON or plain text instead of views.
    /// </summary>
    public class BankAccountController : BaseSystemController
    {
        #region Fields

        private readonly IBankAccountModelFactory _bankAccountModelFactory;
        private readonly IBankAccountService _bankAccountService;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Supplies the current user, whose Id is written into LastUpdatedByUserId before each
        /// insert, update or delete.
        /// </summary>
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Used in this controller only by BankAccountsByCurrentAccountList, to reach the bank
        /// accounts linked to a current account.
        /// </summary>
        private readonly ICurrentAccountService _currentAccountService;

        #endregion

        #region Constructors

        /// <summary>
        /// Stores each injected service in its field. The actions do no other setup.
        /// </summary>
        public BankAccountController(IBankAccountModelFactory bankAccountModelFactory,
            IBankAccountService bankAccountService,
            IPermissionService permissionService,
            IUserActivityService userActivityService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            ICurrentAccountService currentAccountService)
        {
            _bankAccountModelFactory = bankAccountModelFactory;
            _bankAccountService = bankAccountService;
            _permissionService = permissionService;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
            _workContext = workContext;
            _currentAccountService = currentAccountService;
        }

        #endregion

        #region Methods

        public ActionResult Index()
        {
            // Sends the controller's default action to the bank list page.
            return RedirectToAction("Banks");
        }

        public ActionResult Banks()
        {
            // A user without ManageBanks gets the access-denied view instead of the page.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBanks))
                return AccessDeniedView();

            // The view receives no model; BankList serves the bank rows as JSON.
            return View();
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult BankList(GridCommand command)
        {
            // Grid requests that fail the check get a text message instead of the access-denied
            // view: the permission name is put into the localized format string.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBanks))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBanks"));

            // GridCommand.Page counts from 1 while pageIndex counts from 0. For example, page 3
            // with size 10 becomes pageIndex 2 and pageSize 10.
            var banks = _bankAccountService.GetAllBanks(pageIndex: (command.Page - 1), pageSize: command.PageSize);

            // Total comes from TotalCount, the count across all pages, so the grid can show its
            // pager even though Data holds only the requested page.
            var gridModel = new GridModel<BankModel>
            {
                Data = banks.Select(x => x.ToModel<Bank, BankModel>()),
                Total = banks.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Deletes a bank from the grid and answers with the refreshed page for the same
        /// GridCommand, so the grid updates in a single round trip.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult BankDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBanks))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBanks"));

            var bank = _bankAccountService.GetBankById(id);
            if (bank != null)
            {
                // The name is read before DeleteBank so the activity log can still record it after
                // the bank is deleted.
                var bankName = bank.BankName;
                // The entity carries the deleting user's Id when it is handed to DeleteBank.
                bank.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _bankAccountService.DeleteBank(bank);

                _userActivityService.InsertActivity(SystemActivityLogTypes.BankDelete.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.Bank.Delete"),
                    bankName);

                return BankList(command);
            }

            // An unknown id gets a plain text message instead of grid data.
            return Content(_localizationService.GetResource("Web.Banks.NotFound"));
        }

        public ActionResult CreateBank()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBanks))
                return AccessDeniedView();

            var model = new BankModel();
            // Even an empty model goes through the factory before the create form is rendered.
            _bankAccountModelFactory.PrepareBankModel(model);

            return View(model);
        }

        [HttpPost, FormValueRequired("save", "save-new"), ParameterBasedOnFormName("save-new", "saveNew")]
        public ActionResult CreateBank(BankModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBanks))
                return AccessDeniedView();

            // Checks for a duplicate name, ignoring case, by scanning in memory the banks that
            // GetAllBanks returns. For example, posting "North Bank" when "NORTH BANK" exists adds
            // a model-level error (empty key), which makes ModelState invalid.
            if (_bankAccountService.GetAllBanks(null, null, false, false, 0, int.MaxValue).FirstOrDefault(x => x.BankName.ToLower() == model.BankName?.ToLower()) != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Banks.Fields.BankName.Exists"));

            if (ModelState.IsValid)
            {
                var bank = model.ToEntity<BankModel, Bank>();
                // Names are stored in upper case, so "North Bank" is saved as "NORTH BANK".
                // Together with the case-insensitive check, this allows only one bank per name
                // whatever its casing. The activity log below records the name as it was typed.
                bank.BankName = model.BankName.ToUpper();
                bank.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _bankAccountService.InsertBank(bank);

                _userActivityService.InsertActivity(SystemActivityLogTypes.BankInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.Bank.Insert"),
                    model.BankName);

                SuccessNotification(_localizationService.GetResource("Web.Banks.Insert"));

                // saveNew set returns a blank create form; otherwise the user goes back to the
                // bank list.
                return RedirectToAction(saveNew ? "CreateBank" : "Banks");
            }

            // A failed validation redisplays the posted model with its errors after running it
            // through the factory again.
            _bankAccountModelFactory.PrepareBankModel(model);
            return View(model);
        }

        public ActionResult BankDetail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBanks))
                return AccessDeniedView();

            var bank = _bankAccountService.GetBankById(id);
            // A bank flagged IsDeleted is treated like a missing one: an error notification is
            // shown and the user is redirected to the list.
            if (bank == null || bank.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.Banks.NotFound"));
                return RedirectToAction("Banks");
            }

            var model = bank.ToModel<Bank, BankModel>();

            _bankAccountModelFactory.PrepareBankModel(model);
            return View(model);
        }

        /// <summary>
        /// Loads the bank the same way as BankDetail; only the rendered view differs.
        /// </summary>
        public ActionResult EditBank(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBanks))
                return AccessDeniedView();

            var bank = _bankAccountService.GetBankById(id);
            if (bank == null || bank.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.Banks.NotFound"));
                return RedirectToAction("Banks");
            }

            var model = bank.ToModel<Bank, BankModel>();

            _bankAccountModelFactory.PrepareBankModel(model);
            return View(model);
        }

        [HttpPost, FormValueRequired("save", "save-new"), ParameterBasedOnFormName("save-new", "saveNew")]
        public ActionResult EditBank(BankModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBanks))
                return AccessDeniedView();

            // The bank is reloaded by the posted Id. If it was deleted in the meantime, the edit
            // is refused.
            var bank = _bankAccountService.GetBankById(model.Id);
            if (bank == null || bank.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.Banks.NotFound"));
                return RedirectToAction("Banks");
            }

            // Leaves the bank being edited out of the duplicate check, so saving without renaming
            // passes. Renaming to another bank's name in different casing still fails.
            if (_bankAccountService.GetAllBanks(null, null, false, false, 0, int.MaxValue).FirstOrDefault(x => x.Id != model.Id && x.BankName.ToLower() == model.BankName?.ToLower()) != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Banks.Fields.BankName.Exists"));

            if (ModelState.IsValid)
            {
                // The loaded bank is passed as the target of the mapping, and the result is what
                // UpdateBank receives.
                bank = model.ToEntity<BankModel, Bank>(bank);
                bank.BankName = model.BankName.ToUpper();
                bank.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _bankAccountService.UpdateBank(bank);

                _userActivityService.InsertActivity(SystemActivityLogTypes.BankUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.Bank.Update"),
                    model.BankName);

                SuccessNotification(_localizationService.GetResource("Web.Banks.Update"));

                // Even after an edit, saveNew leads to the create form rather than back to this
                // bank.
                return RedirectToAction(saveNew ? "CreateBank" : "Banks");
            }

            _bankAccountModelFactory.PrepareBankModel(model);
            return View(model);
        }

        /// <summary>
        /// AJAX delete that always returns JSON {Success, Loc}. Loc holds the message to show and
        /// is empty on success.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            var success = false;

            // Loc starts as the no-access message, so a caller without ManageBanks gets Success
            // false with that text.
            var loc = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBanks");
            if (_permissionService.Authorize(StandardPermissionProvider.ManageBanks))
            {
                var bank = _bankAccountService.GetBankById(id);
                // Unlike BankDelete, this action also reports a bank already flagged IsDeleted as
                // not found.
                if (bank != null && !bank.IsDeleted)
                {
                    try
                    {
                        var bankName = bank.BankName;
                        bank.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                        _bankAccountService.DeleteBank(bank);

                        success = true;
                        loc = "";

                        _userActivityService.InsertActivity(SystemActivityLogTypes.BankDelete.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.Bank.Delete"),
                            bankName);
                    }
                    catch (Exception exc)
                    {
                        success = false;
                        // Any exception raised inside the try is returned as its message with
                        // Success false, instead of propagating.
                        loc = exc.Message;
                    }
                }
                else
                    loc = _localizationService.GetResource("Web.Banks.NotFound");
            }

            return Json(new { Success = success, Loc = loc });
        }

        #endregion

        #region BankAccount

        /// <summary>
        /// Lists the accounts of one bank, leaving out deleted ones, and pages them the same way as
        /// BankList (Page minus 1).
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult BankAccountList(GridCommand command, int bankId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBankAccounts))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBankAccounts"));

            var banks = _bankAccountService.GetAllBankAccounts(bankId: bankId, showDeleted: false, pageIndex: (command.Page - 1), pageSize: command.PageSize);

            var gridModel = new GridModel<BankAccountModel>
            {
                Data = banks.Select(x => x.ToModel<BankAccount, BankAccountModel>()),
                Total = banks.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// bankId is used only to rebuild the list after the delete; the account itself is looked
        /// up by id alone.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult BankAccountDelete(GridCommand command, int bankId, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBankAccounts))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBankAccounts"));

            var bankAccount = _bankAccountService.GetBankAccountById(id);
            if (bankAccount != null)
            {
                // The IBAN is read before deletion so the activity log can record it afterwards.
                var bankAccountIban = bankAccount.BankAccountIban;
                bankAccount.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _bankAccountService.DeleteBankAccount(bankAccount);

                _userActivityService.InsertActivity(SystemActivityLogTypes.BankAccountDelete.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.BankAccount.Delete"),
                    bankAccountIban);

                // Returns the refreshed account page of the same bank to the grid.
                return BankAccountList(command, bankId);
            }

            return Content(_localizationService.GetResource("Web.Banks.Accounts.NotFound"));
        }

        public ActionResult CreateBankAccount()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBankAccounts))
                return AccessDeniedView();

            var model = new BankAccountModel();
            // The empty model goes through the factory before the form is shown.
            _bankAccountModelFactory.PrepareBankAccountModel(model);

            return View(model);
        }

        [HttpPost, FormValueRequired("save", "save-new"), ParameterBasedOnFormName("save-new", "saveNew")]
        public ActionResult CreateBankAccount(BankAccountModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBankAccounts))
                return AccessDeniedView();

            // Rejects an IBAN already used by a non-deleted account of the same bank. The
            // comparison is exact and case-sensitive, so the same IBAN under a different bank is
            // not flagged.
            if (_bankAccountService.GetAllBankAccounts(bankId: model.BankId, showDeleted: false, pageSize: Int32.MaxValue).FirstOrDefault(x => x.BankAccountIban == model.BankAccountIban) != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Banks.Accounts.BankAccountIban.Exists"));

            if (ModelState.IsValid)
            {
                var bankAccount = model.ToEntity<BankAccountModel, BankAccount>();
                bankAccount.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _bankAccountService.InsertBankAccount(bankAccount);
                // Runs after InsertBankAccount and uses the Id found on the entity after the
                // insert. When IsDefault is unchecked, no default-account call is made here.
                if (model.IsDefault)
                    _bankAccountService.SetDefaultBankAccount(bankAccount.Id);

                // The log entry gets two arguments, the bank name from the model and the IBAN.
                _userActivityService.InsertActivity(SystemActivityLogTypes.BankAccountInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.BankAccount.Insert"),
                    model.BankName, model.BankAccountIban);

                SuccessNotification(_localizationService.GetResource("Web.Banks.Accounts.Insert"));

                // saveNew returns to a blank account form; otherwise the user goes to the bank
                // list page, not to an account page.
                return RedirectToAction(saveNew ? "CreateBankAccount" : "Banks");
            }

            _bankAccountModelFactory.PrepareBankAccountModel(model);
            return View(model);
        }

        public ActionResult BankAccountDetail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBankAccounts))
                return AccessDeniedView();

            var bankAccount = _bankAccountService.GetBankAccountById(id);
            // Accounts flagged IsDeleted are handled as missing: an error notification is shown
            // and the user is sent to the bank list.
            if (bankAccount == null || bankAccount.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.Banks.Accounts.NotFound"));
                return RedirectToAction("Banks");
            }

            var model = bankAccount.ToModel<BankAccount, BankAccountModel>();

            _bankAccountModelFactory.PrepareBankAccountModel(model);
            return View(model);
        }

        /// <summary>
        /// Loads the account the same way as BankAccountDetail but renders the edit view.
        /// </summary>
        public ActionResult EditBankAccount(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBankAccounts))
                return AccessDeniedView();

            var bankAccount = _bankAccountService.GetBankAccountById(id);
            if (bankAccount == null || bankAccount.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.Banks.Accounts.NotFound"));
                return RedirectToAction("Banks");
            }

            var model = bankAccount.ToModel<BankAccount, BankAccountModel>();

            _bankAccountModelFactory.PrepareBankAccountModel(model);
            return View(model);
        }

        [HttpPost, FormValueRequired("save", "save-new"), ParameterBasedOnFormName("save-new", "saveNew")]
        public ActionResult EditBankAccount(BankAccountModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBankAccounts))
                return AccessDeniedView();

            // Reloads by the posted Id, so an account deleted while the form was open cannot be
            // updated.
            var bankAccount = _bankAccountService.GetBankAccountById(model.Id);
            if (bankAccount == null || bankAccount.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.Banks.Accounts.NotFound"));
                return RedirectToAction("Banks");
            }

            // The account being edited is left out, so keeping its own IBAN is not a duplicate.
            // Only accounts of the posted BankId are checked.
            if (_bankAccountService.GetAllBankAccounts(bankId: model.BankId, showDeleted: false, pageSize: Int32.MaxValue).FirstOrDefault(x => x.Id != model.Id && x.BankAccountIban == model.BankAccountIban) != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.Banks.Accounts.BankAccountIban.Exists"));

            if (ModelState.IsValid)
            {
                bankAccount = model.ToEntity<BankAccountModel, BankAccount>(bankAccount);
                bankAccount.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _bankAccountService.UpdateBankAccount(bankAccount);
                // Checking IsDefault makes this account the default. Unchecking it does not call
                // the service, so nothing changes here.
                if (model.IsDefault)
                    _bankAccountService.SetDefaultBankAccount(bankAccount.Id);

                _userActivityService.InsertActivity(SystemActivityLogTypes.BankAccountUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.BankAccount.Update"),
                    model.BankName, model.BankAccountIban);

                SuccessNotification(_localizationService.GetResource("Web.Banks.Accounts.Update"));

                return RedirectToAction(saveNew ? "CreateBankAccount" : "Banks");
            }

            _bankAccountModelFactory.PrepareBankAccountModel(model);
            return View(model);
        }

        /// <summary>
        /// Lists every non-deleted bank account linked to a current account. The command's paging
        /// is not applied, so the grid gets all rows at once.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult BankAccountsByCurrentAccountList(GridCommand command, int currentAccountId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBankAccounts))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBankAccounts"));

            var gridModel = new GridModel<BankAccountModel>();

            // An unknown current account leaves gridModel empty, and the grid shows no rows.
            var currentAccount = _currentAccountService.GetCurrentAccountById(currentAccountId);
            if (currentAccount != null)
            {
                var bankAccounts = currentAccount.CurrentAccountBankAccounts.Where(x => !x.IsDeleted);

                gridModel = new GridModel<BankAccountModel>
                {
                    Data = bankAccounts.Select(x => x.ToModel<BankAccount, BankAccountModel>()),
                    Total = bankAccounts.Count()
                };
            }

            return Json(gridModel);
        }

        #endregion

        #region Ajax

        /// <summary>
        /// Returns every bank as id/text/selected items for a drop-down, and allows GET requests.
        /// Unlike the other actions, it checks no permission.
        /// </summary>
        public ActionResult AllBanks(string label, int selectedId)
        {
            var banks = _bankAccountService.GetAllBanks(pageIndex: 0, pageSize: int.MaxValue);

            if (!string.IsNullOrWhiteSpace(label))
                banks.Insert(0, new Bank { BankName = label, Id = 0 });

            var result = (from m in banks
                          select new
                          {
                              // Ids of 0 or less become an empty string, so choosing the
                              // placeholder posts an empty value instead of "0".
                              id = m.Id > 0 ? m.Id.ToString() : "",
                              text = m.BankName,
                              selected = m.Id == selectedId
                          }).ToList();

            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpPost]
        public ActionResult AllBankAccounts(int bankId, bool addSelectBankItem, bool addAllItem)
        {
            // The bank account drop-down of the invoice screens also reads this list.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBankAccounts)
                && !_permissionService.Authorize(StandardPermissionProvider.ManageInvoice))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBankAccounts"));

            // Each item's text combines the name and the number, such as "Main (12345)". No item
            // is selected unless a placeholder is added.
            var result = _bankAccountService.GetAllBankAccounts(bankId: bankId, pageSize: Int32.MaxValue).Select(m => new SelectListItemModel()
            {
                Id = m.Id.ToString(),
                Text = string.Format("{0} ({1})", m.BankAccountName, m.BankAccountNumber),
                Selected = false
            }).ToList();

            // The "choose" placeholder has an empty Id and is marked selected.
            if (addSelectBankItem)
            {
                result.Insert(0, new SelectListItemModel()
                {
                    Id = "",
                    Text = _localizationService.GetResource("Web.Accounting.Invoice.List.Bank.Choose"),
                    Selected = true
                });
            }

            // It is inserted after the choose item, so when both flags are set the list starts
            // with "All" and then the choose item, and both are marked selected.
            if (addAllItem)
            {
                result.Insert(0, new SelectListItemModel()
                {
                    Id = "",
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Selected = true
                });
            }

            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        #endregion
    }
}
