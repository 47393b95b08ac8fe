/*
 * Handles the web screens and AJAX endpoints for managing current accounts: a filtered, paged list
 * grid, create and edit forms, lookups for dropdowns and popups, the bank accounts linked to one
 * account, and an Excel export of the list. Nearly every action first checks the
 * ManageCurrentAccounts permission, then loads the entity through the current account service and
 * rejects missing or soft-deleted records before changing anything. Form models come from the
 * model factory and are mapped to entities with ToEntity and ToModel. Changes are saved through
 * the services and recorded in the user activity log. Grid and popup endpoints return JSON, while
 * page actions return views or redirect to List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.BankAccounts;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Services.Accounting;
using CaldeTec.Services.BankAccounts;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Logging;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Accounting;
using CaldeTec.Web.Models.BankAccounts;
using IoFile = System.IO.File;
using MimeTypeMap = CaldeTec.Core.MimeTypeMap;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Each grid, popup and form action checks access on its own, so a new action needs its own
    /// Authorize call to be protected.
    /// </summary>
    public class CurrentAccountController : BaseSystemController
    {
        private readonly ICurrentAccountModelFactory _currentAccountModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly IPermissionService _permissionService;
        private readonly ICurrentAccountService _currentAccountService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly IWorkContext _workContext;
        private readonly IUserActivityService _userActivityService;
        private readonly IBankAccountService _bankAccountService;
        private readonly IExportManager _exportManager;

        /// <summary>
        /// All collaborators are supplied through the constructor and held in read-only fields. No
        /// action creates its own services.
        /// </summary>
        public CurrentAccountController(IPermissionService permissionService,
        ILocalizationService localizationService,
            ICurrentAccountModelFactory currentAccountModelFactory,
             ICurrentAccountService currentAccountService,
              ITransportVehicleService transportVehicleService,
              IWorkContext workContext,
                IUserActivityService userActivityService,
              IBankAccountService bankAccountService,
              IExportManager exportManager)
        {
            _permissionService = permissionService;
            _localizationService = localizationService;
            _currentAccountModelFactory = currentAccountModelFactory;
            _currentAccountService = currentAccountService;
            _transportVehicleService = transportVehicleService;
            _workContext = workContext;
            _userActivityService = userActivityService;
            _bankAccountService = bankAccountService;
            _exportManager = exportManager;
        }

        /// <summary>
        /// The list is the only landing page, so the bare controller URL is sent to List.
        /// </summary>
        public ActionResult Index() => RedirectToAction("List");

        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
            {
                return AccessDeniedView();
            }

            // The factory fills an empty list model, for example with filter options, before the
            // view renders. The grid rows themselves arrive later from CurrentAccountDataList.
            CurrentAccountListModel model = new CurrentAccountListModel();

            _currentAccountModelFactory.LoadCurrentAccountListModel(model);

            return View(model);
        }

        /// <summary>
        /// Custom binding means the grid passes its paging state in GridCommand. This action pages
        /// through the service instead of letting the grid page an in-memory list.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CurrentAccountDataList(GridCommand command, CurrentAccountListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
            {
                // Grid callbacks expect data, not a page, so a denied request gets a plain text
                // message in place of the access-denied view.
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCurrentAccounts"));
            }

            int? transportVehicleId = null;

            // The plate filter becomes a vehicle id by taking the first vehicle the plate search
            // returns. If no vehicle matches, transportVehicleId stays null and the search runs on
            // the other criteria alone.
            if (!string.IsNullOrWhiteSpace(model.VehiclePlateNumber))
            {
                var transportVehicle = _transportVehicleService.GetAllTransportVehicles(vehiclePlateNumber: model.VehiclePlateNumber).FirstOrDefault();
                if (transportVehicle != null)
                {
                    transportVehicleId = transportVehicle.Id;
                }
            }

            // The grid's page number starts at 1 and the service's page index starts at 0. For
            // example, grid page 3 with size 20 becomes pageIndex 2, which covers rows 41 to 60.
            var currentAccounts = _currentAccountService.GetAllCurrentAccounts(
                statusId: model.SearchStatusId,
                name: model.SearchName,
                transportVehicleId: transportVehicleId,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize, createdDateFrom: model.SearchDateFrom, createdDateTo: model.SearchDateTo);

            // Total is the count of all matching rows, taken from the paged result's TotalCount
            // and not the page size. The grid uses it to draw its pager.
            var gridModel = new GridModel<CurrentAccountModel>
            {
                Data = currentAccounts.Select(x =>
                {
                    return x.ToModel<CurrentAccount, CurrentAccountModel>();
                }),
                Total = currentAccounts.TotalCount
            };

            return Json(gridModel);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
            {
                return AccessDeniedView();
            }

            var currentAccount = _currentAccountService.GetCurrentAccountById(id);

            // A missing account and a soft-deleted one are both sent back to the list with a
            // notification. Deleted accounts therefore cannot be opened for editing.
            if (currentAccount == null)
            {
                ErrorNotification("Web.CurrentAccount.Errors.NotFound", true);
                return RedirectToAction("List");
            }

            if (currentAccount.IsDeleted)
            {
                ErrorNotification("Web.CurrentAccount.Errors.UnprocessableEntity.EntityAlreadyDeleted", true);
                return RedirectToAction("List");
            }

            var model = currentAccount.ToModel<CurrentAccount, CurrentAccountModel>();

            // The factory adds the form's extra data, such as dropdown sources, to the model after
            // it is mapped from the entity.
            _currentAccountModelFactory.LoadCurrentAccountModel(model);

            return View(model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing to true when the form was posted with the
        /// save-continue button, and to false for a plain save.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public ActionResult Edit(CurrentAccountModel model, bool continueEditing)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
            {
                return AccessDeniedView();
            }

            var currentAccount = _currentAccountService.GetCurrentAccountById(model.Id);

            if (currentAccount == null)
            {
                ErrorNotification("Web.CurrentAccount.Errors.NotFound", true);
                return RedirectToAction("List");
            }

            if (currentAccount.IsDeleted)
            {
                ErrorNotification("Web.CurrentAccount.Errors.UnprocessableEntity.EntityAlreadyDeleted", true);
                return RedirectToAction("List");
            }

            // The posted values are mapped onto the tracked entity that was just loaded. Fields
            // the form does not post keep their stored values.
            currentAccount = model.ToEntity(currentAccount);

            // The form sends a gender id, but the entity stores the matching gender type's Name.
            // That name is looked up in CurrentAccountGenderType.ALL.
            var currentAccountGender = CurrentAccountGenderType.ALL.FirstOrDefault(x => x.Id == model.GenderId);
            currentAccount.Gender = currentAccountGender.Name;

            currentAccount.UpdatedOn = DateTime.Now;
            currentAccount.LastUpdatedByUserId = _workContext.CurrentUser.Id;

            // The formatted phone properties are stored, overriding whatever the mapping copied
            // into MobilePhone and Phone.
            currentAccount.MobilePhone = model.FormattedMobilePhone;
            currentAccount.Phone = model.FormattedPhone;

            _currentAccountService.UpdateCurrentAccount(currentAccount);

            SuccessNotification(_localizationService.GetResource("Web.CurrentAccount.Success.EntityUpdatedSuccessfully"), true);

            // Save-and-continue stores the selected tab index and returns to the same record. This
            // branch returns before the activity log entry below, so that entry is only written on
            // a plain save.
            if (continueEditing)
            {
                SaveSelectedTabIndex();

                return RedirectToAction("Edit", new { id = model.Id });
            }

            _userActivityService.InsertActivity(SystemActivityLogTypes.CurrentAccountUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.CurrentAccount.Update"), currentAccount.Id);

            _currentAccountModelFactory.LoadCurrentAccountModel(model);

            return RedirectToAction("List");
        }

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
            {
                return AccessDeniedView();
            }

            CurrentAccountModel model = new CurrentAccountModel();

            // A blank model still needs the factory's lookup data for the create form to render
            // its selectors.
            _currentAccountModelFactory.LoadCurrentAccountModel(model);

            return View(model);
        }

        [HttpPost]
        public ActionResult Create(CurrentAccountModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
            {
                return AccessDeniedView();
            }

            // The lookup data is loaded before validation, so a form redisplayed with errors still
            // has its dropdown sources filled.
            _currentAccountModelFactory.LoadCurrentAccountModel(model);

            if (!ModelState.IsValid)
            {
                return View(model);
            }

            var currentAccount = model.ToEntity<CurrentAccountModel, CurrentAccount>();

            var currentAccountGender = CurrentAccountGenderType.ALL.FirstOrDefault(x => x.Id == model.GenderId);

            // An unknown gender id stops the insert and returns the user to the list with a
            // generic error.
            if (currentAccountGender == null)
            {
                ErrorNotification("Web.Errors.InternalServerError", true);
                return RedirectToAction("List");
            }

            currentAccount.Gender = currentAccountGender.Name;
            // Every new account starts in the OPENED status, with the creating user and the
            // current local time recorded.
            currentAccount.StatusId = (int)CurrentAccountStatusTypes.OPENED;
            currentAccount.CreatedUserId = _workContext.CurrentUser.Id;
            currentAccount.CreatedOn = DateTime.Now;

            currentAccount.MobilePhone = model.FormattedMobilePhone;
            currentAccount.Phone = model.FormattedPhone;

            _currentAccountService.InsertCurrentAccount(currentAccount);

            SuccessNotification(_localizationService.GetResource("Web.CurrentAccount.Insert.Success"), true);

            _userActivityService.InsertActivity(SystemActivityLogTypes.CurrentAccountInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.CurrentAccount.Insert"), currentAccount.Name);

            return RedirectToAction("List");
        }
        #region Injected Methods

        /// <summary>
        /// Returns the account as JSON for client-side forms. When the id is not found, Success is
        /// false, Error holds the localized message, and Model is an empty CurrentAccountModel, not
        /// null.
        /// </summary>
        [HttpPost]
        public JsonResult GetCurrentAccountInfo(int currentAccountId)
        {
            var success = false;
            string error = string.Empty;
            var transportDecDriverModel = new CurrentAccountModel();

            var currentAccount = _currentAccountService.GetCurrentAccountById(currentAccountId);
            if (currentAccount != null)
            {
                transportDecDriverModel = currentAccount.ToModel<CurrentAccount, CurrentAccountModel>();
                success = true;

            }
            else
            {
                error = _localizationService.GetResource("Web.CurrentAccount.IdNotFound");
            }

            return Json(new
            {
                Success = success,
                Error = error,
                Model = transportDecDriverModel

            });
        }


        /// <summary>
        /// Builds dropdown items from all current accounts. When a label is given, a placeholder
        /// item with Id 0 is put first. Its id becomes an empty string, so choosing it posts no
        /// value.
        /// </summary>
        public JsonResult AllCurrentAccounts(string label, int? selectedId)
        {
            var dataSource = _currentAccountService.GetAllCurrentAccounts();

            if (!string.IsNullOrWhiteSpace(label))
            {
                dataSource.Insert(0, new Core.Domain.Accounting.CurrentAccount { Name = label, Id = 0 });
            }

            var query = from x in dataSource
                        select new
                        {
                            // Only positive ids are sent as text. Zero, used by the placeholder,
                            // maps to an empty string.
                            id = x.Id > 0 ? x.Id.ToString() : string.Empty,
                            name = x.Name,
                            selected = x.Id == selectedId
                        };

            // AllowGet is needed because MVC refuses to return JSON to GET requests by default,
            // and dropdowns load this data with GET.
            return new JsonResult
            {
                Data = query,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [HttpPost]
        public JsonResult InsertCurrentAccount(CurrentAccountModel model)
        {
            var success = false;
            // Error starts as the no-access text, so the early return on a failed permission check
            // sends that message without setting it again.
            var error = _localizationService.GetResource("web.common.no.access");

            int id = 0;

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
                return Json(new
                {
                    Success = success,
                    Error = error,
                    Id = id
                });

            if (ModelState.IsValid)
            {
                var parameter = model.ToEntity<CurrentAccountModel, CurrentAccount>();

                // Unlike the form Create action, this popup insert does not fail on an unknown
                // gender. It falls back to COMPANY.
                var currentAccountGender = CurrentAccountGenderType.ALL.FirstOrDefault(x => x.Id == model.GenderId) ?? CurrentAccountGenderType.COMPANY;
                parameter.Gender = currentAccountGender.Name;
                parameter.StatusId = (int)CurrentAccountStatusTypes.OPENED;
                parameter.CreatedUserId = _workContext.CurrentUser.Id;
                parameter.CreatedOn = DateTime.Now;
                _currentAccountService.InsertCurrentAccount(parameter);

                SuccessNotification(_localizationService.GetResource("Web.CurrentAccount.Insert.Success"), true);

                _userActivityService.InsertActivity(SystemActivityLogTypes.CurrentAccountInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.CurrentAccount.Insert"), parameter.Name);

                success = true;
                error = "";
                // The id is read after InsertCurrentAccount, so the caller receives the value the
                // entity holds once inserted.
                id = parameter.Id;
            }
            else
            {
                // All validation messages are joined, each followed by a line break and an HTML
                // break. For example, errors A and B give "A\n<br />\nB\n<br />\n".
                error = string.Empty;
                foreach (var modelState in ModelState.Values)
                {
                    foreach (var modelError in modelState.Errors)
                    {
                        error += modelError.ErrorMessage + "\n<br />\n";
                    }
                }
            }


            return Json(new
            {
                Success = success,
                Error = error,
                Id = id

            });

        }

        /// <summary>
        /// Lists the bank accounts attached to one current account. Bank accounts marked deleted
        /// are left out.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CurrentAccountReleatedWithBankAccountDataList(GridCommand command, int currentAccountId, CurrentAccountReleatedWithBankAccountListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
            {
                return AccessDeniedView();
            }

            var currentAccount = _currentAccountService.GetCurrentAccountById(currentAccountId);

            if (currentAccount == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.CurrentAccount.Errors.NotFound"), true);
                return RedirectToAction("List");
            }

            if (currentAccount.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.CurrentAccount.Errors.UnprocessableEntity.EntityAlreadyDeleted"), true);
                return RedirectToAction("List");
            }

            // The filtered sequence is read twice, once for the rows and once for Total, so both
            // are computed from the same non-deleted set.
            var currentAccounts = currentAccount.CurrentAccountBankAccounts.Where(x => !x.IsDeleted);

            var gridModel = new GridModel<BankAccountModel>
            {
                Data = currentAccounts.Select(x =>
                {
                    return x.ToModel<BankAccount, BankAccountModel>();
                }),
                Total = currentAccounts.Count()
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Unlinks and deletes one bank account. Every exit returns the refreshed grid data for the
        /// same current account, including the error paths, so the grid can rebind after the call.
        /// </summary>
        [HttpPost]
        public ActionResult CurrentAccountBankAccountDelete(GridCommand command, int id, int currentAccountId, CurrentAccountReleatedWithBankAccountListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
            {
                return AccessDeniedView();
            }

            var currentAccount = _currentAccountService.GetCurrentAccountById(currentAccountId);

            if (currentAccount == null || currentAccount.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.CurrentAccount.Errors.NotFound"), true);
                return CurrentAccountReleatedWithBankAccountDataList(command, currentAccountId, listModel);
            }

            var bankAccount = _bankAccountService.GetBankAccountById(id);

            if (bankAccount == null || bankAccount.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.Banks.Accounts.NotFound"), true);
                return CurrentAccountReleatedWithBankAccountDataList(command, currentAccountId, listModel);
            }

            // The link is removed from the account's collection and the account is saved before
            // the bank account itself is deleted.
            currentAccount.CurrentAccountBankAccounts.Remove(bankAccount);
            _currentAccountService.UpdateCurrentAccount(currentAccount);

            // The IBAN is read before deletion so the activity log entry can still name it. The
            // user id is stamped on the bank account before it is passed to DeleteBankAccount.
            var iban = bankAccount.BankAccountIban;
            bankAccount.LastUpdatedByUserId = _workContext.CurrentUser.Id;
            _bankAccountService.DeleteBankAccount(bankAccount, false);

            _userActivityService.InsertActivity(SystemActivityLogTypes.BankAccountDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.BankAccount.Delete"), iban);

            return CurrentAccountReleatedWithBankAccountDataList(command, currentAccountId, listModel);
        }

        [HttpPost]
        public JsonResult InsertCurrentAccountBankAccount(int currentAccountId, BankAccountModel model)
        {
            var success = false;
            // Error starts as the no-access text with the permission's system name. It is replaced
            // on every path that passes the permission check.
            var error = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageCurrentAccounts.SystemName);


            if (_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
            {
                var currentAccount = _currentAccountService.GetCurrentAccountById(currentAccountId);
                if (currentAccount != null && !currentAccount.IsDeleted)
                {
                    // A bank account is treated as existing when one is found with the same bank
                    // id and IBAN. In that case nothing is inserted and the IBAN-exists message is
                    // returned.
                    var findBankAccount = _bankAccountService.GetAllBankAccounts(bankId: model.BankId,
                        bankAccountIban: model.BankAccountIban).FirstOrDefault();

                    if (findBankAccount == null)
                    {
                        var bankAccount = model.ToEntity<BankAccountModel, BankAccount>();
                        bankAccount.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                        // The bank account is inserted on its own first, then added to the
                        // account's collection, and the account is saved to store the link.
                        _bankAccountService.InsertBankAccount(bankAccount);
                        currentAccount.CurrentAccountBankAccounts.Add(bankAccount);
                        _currentAccountService.UpdateCurrentAccount(currentAccount);

                        _userActivityService.InsertActivity(SystemActivityLogTypes.BankAccountInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.BankAccount.Insert"), model.BankName, model.BankAccountIban);

                        success = true;
                        // On success, Error carries the localized success message, so the client
                        // can show Error whatever the value of Success.
                        error = _localizationService.GetResource("Web.CurrentAccounts.BankAccounts.Insert.Success");

                    }
                    else
                    {
                        error = _localizationService.GetResource("Web.Banks.Accounts.BankAccountIban.Exists");
                    }


                }
                else
                {
                    error = _localizationService.GetResource("Web.CurrentAccount.Errors.NotFound");
                }

            }

            return Json(new
            {
                Success = success,
                Error = error
            });
        }
        #endregion

        #region Export / Import

        /// <summary>
        /// ActionName List together with FormValueRequired sends a POST to List here only when the
        /// form includes the exportexcel-all field, which is the export button.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("exportexcel-all")]
        [ValidateInput(false)]
        public ActionResult ExportExcelAll(CurrentAccountListModel model)
        {

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCurrentAccounts"));
            }

            int? transportVehicleId = null;

            if (!string.IsNullOrWhiteSpace(model.VehiclePlateNumber))
            {
                var transportVehicle = _transportVehicleService.GetAllTransportVehicles(vehiclePlateNumber: model.VehiclePlateNumber).FirstOrDefault();
                if (transportVehicle != null)
                {
                    transportVehicleId = transportVehicle.Id;
                }
            }

            // The same filters as the grid are applied, but no page index or size is passed, so
            // the export covers every matching account.
            var currentAccounts = _currentAccountService.GetAllCurrentAccounts(
                statusId: model.SearchStatusId,
                name: model.SearchName,
                transportVehicleId: transportVehicleId, createdDateFrom: model.SearchDateFrom, createdDateTo: model.SearchDateTo).ToList();

            try
            {
                byte[] bytes = _exportManager.ExportCurrentAccountsToXlsx(currentAccounts);

                // The download name is the localized list title, a space, today's short date in
                // the server culture, then .xlsx.
                return File(bytes, MimeTypeMap.GetMimeType(".xlsx"), _localizationService.GetResource("Web.CurrentAccounts") + " " + DateTime.Now.ToShortDateString() + ".xlsx");
            }
            catch (Exception ex)
            {
                // Any failure while building the workbook is shown as a notification on the list
                // page instead of sending a broken file.
                ErrorNotification(ex, true, true);
                return RedirectToAction("List");
            }

        }

        #endregion
    }
}
