/*
 * Serves the accounting invoice screens: the list page, the Telerik grid data with its many search
 * filters, delete, the detail popup, editing, payment cancellation and a dashboard chart. Every
 * action first checks the ManageInvoice permission. Grid and dashboard actions return a plain
 * localized text on denial. The detail, update and cancel actions always return JSON with
 * modelSaveSuccess and modelSaveErrorMessage, which start as failure with the no-access text.
 * Delete reuses the grid listing action to send back a fresh page. The dashboard runs one invoice
 * query per period and status, then pivots the sums into one series per status.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Accounting;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Membership;
using CaldeTec.Services.Security;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Accounting;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class AccountingController : BaseSystemController
    {
        /// <summary>
        /// One chart series serialized to JSON; the lowercase property names become the JSON keys
        /// and every series is drawn as a bar.
        /// </summary>
        private class InvoiceDashboardChartType {
            public string type => "bar";
            public string name { get; set; }
            /// <summary>
            /// One summed invoice amount per period, in the same order the period labels were
            /// added.
            /// </summary>
            public decimal[] data { get; set; }
        }

        private readonly IAccountingModelFactory _accountingModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly IAccountingService _accountingService;
        private readonly IUserActivityService _userActivityService;
        private readonly IWorkContext _workContext;
        private readonly ICompanyService _companyService;
        private readonly IMembershipService _membershipService;

        public AccountingController(
            IAccountingModelFactory accountingModelFactory,
            IPermissionService permissionService,
            ILocalizationService localizationService,
            IAccountingService accountingService,
            IUserActivityService userActivityService,
            IWorkContext workContext,
            ICompanyService companyService,
            IMembershipService membershipService
        )
        {
            _accountingModelFactory = accountingModelFactory;
            _permissionService = permissionService;
            _localizationService = localizationService;
            _accountingService = accountingService;
            _userActivityService = userActivityService;
            _workContext = workContext;
            _companyService = companyService;
            _membershipService = membershipService;
        }

        /// <summary>
        /// The default action has no view of its own and sends the user straight to the invoice
        /// list.
        /// </summary>
        public ActionResult Index() {
            return RedirectToAction("Invoices");
        }

        public ActionResult Invoices() {
            if(!_permissionService.Authorize(StandardPermissionProvider.ManageInvoice))
            {
                return AccessDeniedView();
            }

            var model = new AccountingInvoiceListModel();
            // The factory fills the empty list model before the view renders it.
            _accountingModelFactory.PrepareAccountingInvoiceListModel(model);

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult AccountingInvoiceList(GridCommand command, AccountingInvoiceListModel model)
        {
            // Grid callbacks get plain text on denial instead of the access-denied view, so the
            // grid can show it in place of data.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageInvoice))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageInvoice"));

            var invoices = _accountingService.GetAllAccountingInvoice(
                vendorCompanyId: model.SearchVendorCompanyId,
                invoiceDateFrom: model.SearchInvoiceDateFrom,
                invoiceSerialNumber: model.SearchInvoiceSerialNumber,
                isPaymentReceived: model.SearchIsPaymentReceived > -1 ? model.SearchIsPaymentReceived == 1 : (bool?)null,
                invoiceStatusId: model.SearchInvoiceStatusId,
                bankAccountId: model.SearchBankAccountId,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize, billedDateFrom: model.SearchBilledDateFrom, billedDateTo: model.SearchBilledDateTo, invoiceDateTo: model.SearchInvoiceDateTo, invoicePaymentDueDateFrom: model.SearchInvoicePaymentDueDateFrom, invoicePaymentDueDateTo: model.SearchInvoicePaymentDueDateTo, refundedDateFrom: model.SearchRefundedDateFrom, refundedDateTo: model.SearchRefundedDateTo,
                paymentType: model.SearchPaymentTypeId.HasValue ? (PaymentType?)model.SearchPaymentTypeId.Value : null, paymentReceiveDateFrom: model.SearchPaymentReceivedDateFrom, paymentReceiveDateTo: model.SearchPaymentReceivedDateTo,
                billStatus: model.SearchBillStatusId.HasValue ? (BillStatus?)model.SearchBillStatusId.Value : null
            );

            // Total uses TotalCount, the number of all matching rows, not the size of this page,
            // so the grid pager can compute its page count.
            var gridModel = new GridModel<AccountingInvoiceModel>() {
                Data = invoices.Select(x => x.ToModel<AccountingInvoice, AccountingInvoiceModel>()),
                Total = invoices.TotalCount
            };

            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult AccountingInvoiceDelete(GridCommand command, int id) {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageInvoice))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageInvoice"));

            var accountingInvoice = _accountingService.GetAccountingInvoiceById(id);
            // Soft-deleted invoices are handled exactly like missing ones.
            if (accountingInvoice == null || accountingInvoice.IsDeleted)
                return Content(_localizationService.GetResource("Web.Accounting.Invoices.NotFound"));

            _accountingService.DeleteAccountingInvoice(accountingInvoice, false);

            // The activity log entry is written only after the delete call returns, and it records
            // the invoice id.
            _userActivityService.InsertActivity(SystemActivityLogTypes.AccountingInvoiceDelete.SystemKeyword,
                                                _localizationService.GetResource("ActivityLog.AccountingInvoice.Delete"), id);

            // A new list model carries no search values, so the grid page returned after a delete
            // is unfiltered, whatever filters the client had set.
            var model = new AccountingInvoiceListModel();
            _accountingModelFactory.PrepareAccountingInvoiceListModel(model);

            // Reuses the listing action with the same command so the page number and page size are
            // kept; that action checks the permission again.
            return AccountingInvoiceList(command, model);
        }

        [HttpPost]
        public ActionResult AccountingInvoiceDetail(int invoiceId) {
            var modelSaveSuccess = false;

            var modelSaveErrorMessage = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageInvoice");

            if (_permissionService.Authorize(StandardPermissionProvider.ManageInvoice))
            {
                var accountingInvoice = _accountingService.GetAccountingInvoiceById(invoiceId);

                if (accountingInvoice != null && !accountingInvoice.IsDeleted)
                {
                    var accountingInvoiceModel = accountingInvoice.ToModel<AccountingInvoice, AccountingInvoiceModel>();

                    _accountingModelFactory.PrepareAccountingInvoiceModel(accountingInvoiceModel);

                    // On success, the message field carries the rendered HTML of the
                    // _InvoiceDetail partial rather than error text, so the client must read it
                    // according to the success flag.
                    modelSaveErrorMessage = RenderPartialViewToString("_InvoiceDetail", accountingInvoiceModel);

                    modelSaveSuccess = true;
                }
                else
                    modelSaveErrorMessage = _localizationService.GetResource("Web.Accounting.Invoice.NotFound");
            }

            return Json(new { modelSaveSuccess, modelSaveErrorMessage });
        }

        [HttpPost]
        public ActionResult UpdateInvoice(AccountingInvoiceModel model) {
            var modelSaveSuccess = false;

            var modelSaveErrorMessage = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageInvoice");

            if (_permissionService.Authorize(StandardPermissionProvider.ManageInvoice))
            {
                var accountingInvoice = _accountingService.GetAccountingInvoiceById(model.Id);

                if (accountingInvoice != null && !accountingInvoice.IsDeleted)
                {
                    // The status is loaded before mapping because its IsPaymentReceived flag, not
                    // a posted value, decides the invoice's payment-received state.
                    var invoiceStatus = _accountingService.GetInvoiceStatusById(model.InvoiceStatusId);

                    // The loaded entity is passed as the mapping target and the result is
                    // reassigned, so the posted values are applied to the stored invoice.
                    accountingInvoice = model.ToEntity<AccountingInvoiceModel, AccountingInvoice>(accountingInvoice);
                    accountingInvoice.IsPaymentReceived = invoiceStatus.IsPaymentReceived;
                    // Records the editing user on every update.
                    accountingInvoice.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                    _accountingService.UpdateAccountingInvoice(accountingInvoice);

                    _userActivityService.InsertActivity(SystemActivityLogTypes.AccountingInvoiceUpdate.SystemKeyword,
                        _localizationService.GetResource("ActivityLog.AccountingInvoice.Update"), model.Id);

                    modelSaveSuccess = true;
                    // An empty message together with a true flag tells the client that the save
                    // succeeded.
                    modelSaveErrorMessage = "";
                }
                else
                    modelSaveErrorMessage = _localizationService.GetResource("Web.Accounting.Invoice.NotFound");
            }

            return Json(new { modelSaveSuccess, modelSaveErrorMessage });
        }

        [HttpPost]
        public ActionResult CancelPayment(int invoiceId) {
            var modelSaveSuccess = false;

            var modelSaveErrorMessage = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageInvoice");

            if (_permissionService.Authorize(StandardPermissionProvider.ManageInvoice))
            {
                var accountingInvoice = _accountingService.GetAccountingInvoiceById(invoiceId);

                if (accountingInvoice != null && !accountingInvoice.IsDeleted)
                { 
                    // When the invoice has a credit count, it is subtracted from the vendor
                    // company's current credits, which are then saved; a balance of 500 with 100
                    // invoice credits leaves 400.
                    if (accountingInvoice.CreditsCount != null)
                    {
                        accountingInvoice.VendorCompany.CurrentCredits -= accountingInvoice.CreditsCount.Value;
                        _companyService.UpdateCompany(accountingInvoice.VendorCompany);
                    }

                    if (accountingInvoice.UserCreditTransaction != null)
                    {
                        // The deleting user is set on the transaction before it is passed to the
                        // delete call, so the record carries who removed it.
                        accountingInvoice.UserCreditTransaction.DeletedByUserId = _workContext.CurrentUser.Id;

                        _membershipService.DeleteUserCreditTransaction(accountingInvoice.UserCreditTransaction, false);

                        // The log entry records the user's full name, user id and credit amount of
                        // the removed transaction.
                        _userActivityService.InsertActivity(SystemActivityLogTypes.UserCreditTransactionDelete.SystemKeyword,
                        _localizationService.GetResource("ActivityLog.UserCreditTransaction.Delete"), accountingInvoice.UserCreditTransaction.User.GetFullName(),
                        accountingInvoice.UserCreditTransaction.UserId, accountingInvoice.UserCreditTransaction.Credits);
                    }

                    // The invoice itself is deleted only after the credit and transaction
                    // adjustments above, then logged with its id.
                    _accountingService.DeleteAccountingInvoice(accountingInvoice, false);

                    _userActivityService.InsertActivity(SystemActivityLogTypes.AccountingInvoiceDelete.SystemKeyword,
                        _localizationService.GetResource("ActivityLog.AccountingInvoice.Delete"), invoiceId);

                    modelSaveSuccess = true;
                    modelSaveErrorMessage = "";
                }
                else
                    modelSaveErrorMessage = _localizationService.GetResource("Web.Accounting.Invoice.NotFound");
            }

            return Json(new { modelSaveSuccess, modelSaveErrorMessage });
        }

        [HttpPost]
        public ActionResult AccountingInvoicesDashboard(int chartType) {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageInvoice))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageInvoice"));

            // Statuses are fetched once; their order fixes both the order of the series and the
            // order of each series' values.
            var invoiceStatus = _accountingService.GetAllInvoiceStatus();
            var graphLabels = new List<string>();
            var invoiceSeries = new List<InvoiceDashboardChartType>();

            // A flat list of (status description, summed amount) pairs, appended period by period
            // and status by status, and later grouped by description. Statuses sharing a
            // description would pool their values into each of their series.
            var chartData = new List<Tuple<string, decimal>>();

            var today = DateTime.Today;
            // The working language's culture supplies the day and month names and the short date
            // format in the labels.
            var culture = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture);

            switch (chartType) { 
                case 0:
                    {
                        //daily report (current week)
                        var dayOfWeek = (int)today.DayOfWeek;
                        // DayOfWeek counts Sunday as 0; remapping it to 7 makes weeks start on
                        // Monday. A Wednesday (3) steps back 2 days, and a Sunday steps back 6.
                        if (dayOfWeek == 0) dayOfWeek = 7;
                        var date = today.AddDays(-1 * (dayOfWeek - 1));

                        // The do-while always includes Monday and stops after today, so the week
                        // is partial: on a Wednesday, three labels and three values per status are
                        // produced.
                        do
                        {
                            graphLabels.Add(string.Format("{0} ({1:d})", culture.DateTimeFormat.GetAbbreviatedDayName(date.DayOfWeek), date));

                            foreach (var _inv in invoiceStatus)
                            {
                                // Each day queries invoices dated from that day up to the next
                                // day, once per status, so a full week costs seven queries per
                                // status.
                                var invoices = _accountingService.GetAllAccountingInvoice(invoiceDateFrom: date, invoiceStatusId: _inv.Id, invoiceDateTo: date.AddDays(1));

                                var chartDataStructure = new Tuple<string, decimal>(_inv.StatusDescription,
                                    invoices.Sum(x => x.InvoiceAmount));

                                chartData.Add(chartDataStructure);
                            }

                            date = date.AddDays(1);
                        } while (date <= today);
                        break;
                    }
                case 1:
                    {
                        //monthly report (current month and the previous 12)
                        var dateFrom = today.AddMonths(-12);
                        // Thirteen iterations, i from 0 to 12, run from the same month last year
                        // to the current month; with today in March, labels go from last March to
                        // this March.
                        for (var i = 0; i <= 12; i++)
                        {
                            var date = dateFrom.AddMonths(i);
                            graphLabels.Add(string.Format("{0} {1:yy}", culture.DateTimeFormat.GetAbbreviatedMonthName(date.Month), date));

                            // The range starts on the first of the month and ends on the day after
                            // its last day, that is, the first of the next month, so the whole
                            // month is covered.
                            var month = new DateTime(date.Year, date.Month, 1);

                            foreach (var _inv in invoiceStatus)
                            {
                                var invoices = _accountingService.GetAllAccountingInvoice(invoiceDateFrom: month,
                                    invoiceStatusId: _inv.Id, invoiceDateTo: new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month)).AddDays(1));

                                var chartDataStructure = new Tuple<string, decimal>(_inv.StatusDescription,
                                    invoices.Sum(x => x.InvoiceAmount));

                                chartData.Add(chartDataStructure);
                            }

                        }
                        break;
                    }
                // Any other chartType collects nothing; the response still lists the statuses, but
                // with empty period labels and empty data arrays.
                default:
                    break;
            }

            // Pivots the flat pairs into one series per status, taking its sums in the order they
            // were appended, which matches the period labels.
            foreach (var _inv in invoiceStatus)
            {
                var invoiceSeriesStructure = new InvoiceDashboardChartType() {
                    name = _inv.StatusDescription,
                    data = chartData.Where(x => x.Item1 == _inv.StatusDescription).Select(x => x.Item2).ToArray()
                };

                invoiceSeries.Add(invoiceSeriesStructure);
            }

            // In this response, the key named labels holds the status descriptions, series holds
            // the period labels, and data holds the per-status series objects.
            return Json(new {
                labels = invoiceStatus.Select(x => x.StatusDescription),
                series = graphLabels,
                data = invoiceSeries
            });
        }
    }
}
