/*
 * Serves a grid's POST request for one current account's transactions, filtered by type,
 * description and created-date range. It checks the ManageCurrentAccounts permission, asks the
 * transaction service for one page of results, maps each entity to a view model and returns that
 * page with a total count as JSON.
 */
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Services.Accounting;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Web.Models.Accounting;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class CurrentAccountTransactionController : BaseSystemController
    {
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly ICurrentAccountTransactionService _currentAccountTransactionService;

        public CurrentAccountTransactionController(
            IPermissionService permissionService,
            ILocalizationService localizationService,
            ICurrentAccountTransactionService currentAccountTransactionService)
        {
            _permissionService = permissionService;
            _localizationService = localizationService;
            _currentAccountTransactionService = currentAccountTransactionService;
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CurrentAccountTransactionDataList(GridCommand command, int currentAccountId, CurrentAccountTransactionListModel model)
        {
            // When access is denied, the reply is plain content with a localized message filled
            // with the permission name, not grid JSON.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCurrentAccounts))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageCurrentAccounts"));
            }

            // The grid's page number is turned into an index by subtracting one, so page 3 with
            // size 20 is requested as pageIndex 2.
            var currentAccountTransactions = _currentAccountTransactionService.GetAllCurrentAccountTransactions(currentAccountId: currentAccountId,
                typeId: model.TypeId,
                description: model.TransactionDescription,
                pageIndex: command.Page - 1,
                pageSize: command.PageSize, createdDateFrom: model.SearchDateFrom, createdDateTo: model.SearchDateTo);

            // Total is taken from the result's TotalCount rather than from the number of items in
            // this page, so the grid can size its pager.
            var gridModel = new GridModel<CurrentAccountTransactionModel>
            {
                Data = currentAccountTransactions.Select(x => x.ToModel<CurrentAccountTransaction, CurrentAccountTransactionModel>()),
                Total = currentAccountTransactions.TotalCount
            };

            return Json(gridModel);
        }
    }
}
