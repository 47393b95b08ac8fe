/*
 * Serves a Telerik grid's AJAX calls for transport vehicle expenses: two listings that page
 * through the expense service, a delete, and an insert that answers with a success flag and a
 * message. Every action first checks the ManageTransportVehicleExpenses permission. The grid
 * actions throw when the user lacks it, while the insert reports it in its JSON reply instead. The
 * delete action hands back a fresh page by calling the transport vehicle listing itself, so the
 * grid redraws in the same request. Each delete or insert that succeeds is written to the user
 * activity log with the expense type, date and amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Web.Controllers;
using CaldeTec.Web.Models.Expenses;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Takes all of its services by constructor injection and keeps no state between requests
    /// beyond these references.
    /// </summary>
    public class TransportVehicleExpenseController : BaseSystemController
    {
		#region Fields

        private readonly ITransportVehicleExpenseService _transportVehicleExpenseService;
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly IUserActivityService _userActivityService;
        /// <summary>
        /// Generic helper for the expense entity; only the insert action uses it, to swap the
        /// mapped entity for the one GetProxiedEntity returns.
        /// </summary>
        private readonly GenericHelper<Core.Domain.Expenses.TransportVehicleExpense> _ghTransportVehicleExpense;

		#endregion

		#region Constructors

        public TransportVehicleExpenseController(ITransportVehicleExpenseService transportVehicleExpenseService,
            IPermissionService permissionService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            IUserActivityService userActivityService, GenericHelper<Core.Domain.Expenses.TransportVehicleExpense> ghTransportVehicleExpense)
        {
            this._transportVehicleExpenseService = transportVehicleExpenseService;
            this._permissionService = permissionService;
            this._localizationService = localizationService;
            this._workContext = workContext;
            this._userActivityService = userActivityService;
            this._ghTransportVehicleExpense = ghTransportVehicleExpense;
        }

        #endregion

		#region Methods

        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Custom binding means the grid sends its page and size in GridCommand, and this action
        /// must return only that page plus the overall total.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TrailerExpenseList(GridCommand command, int trailerId, bool isAnnualFee)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleExpenses))
                throw new UnauthorizedAccessException(StandardPermissionProvider.ManageTransportVehicleExpenses.SystemName);

            // GridCommand.Page counts from 1 and the service takes a 0-based index, so page 3 of
            // size 20 becomes pageIndex 2. With isAnnualFee set, only expenses dated from 1
            // January of the current year are asked for; otherwise there is no lower date bound.
            var transportVehicleExpenses = this._transportVehicleExpenseService.GetTransportVehicleExpenses(trailerId: trailerId, isAnnualFee: isAnnualFee,
                            expenseDateFrom: isAnnualFee ? new DateTime(DateTime.Today.Year, 1, 1) : (DateTime?) null,
                            pageIndex: command.Page - 1, pageSize: command.PageSize);
            // Total comes from TotalCount, not from the page's own count, so the grid can show how
            // many pages there are.
            var gridModel = new GridModel<TransportVehicleExpenseModel>
            {
                Data = transportVehicleExpenses.Select(x => { return x.ToModel(); }),
                Total = transportVehicleExpenses.TotalCount
            };

            return Json(gridModel);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleExpenseList(GridCommand command, int transportVehicleId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleExpenses))
                throw new UnauthorizedAccessException(StandardPermissionProvider.ManageTransportVehicleExpenses.SystemName);

            // Filters only by the vehicle id, with the same 1-based to 0-based page shift as the
            // trailer listing.
            var transportVehicleExpense = this._transportVehicleExpenseService.GetTransportVehicleExpenses(transportVehicleId: transportVehicleId, pageIndex: command.Page - 1, pageSize: command.PageSize);
            var gridModel = new GridModel<TransportVehicleExpenseModel>
            {
                Data = transportVehicleExpense.Select(x => { return x.ToModel(); }),
                Total = transportVehicleExpense.TotalCount
            };

            return Json(gridModel);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleExpenseDelete(GridCommand command, int id, int transportVehicleId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleExpenses))
                throw new UnauthorizedAccessException(StandardPermissionProvider.ManageTransportVehicleExpenses.SystemName);

            var item = this._transportVehicleExpenseService.GetTransportVehicleExpenseById(id);
            // A missing id does not throw: the error is kept for the next request and the grid
            // still gets the current page back.
            if (item == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Expenses.IdNotFound"), persistForTheNextRequest: true);
                return TransportVehicleExpenseList(command, transportVehicleId);
            }

            // Type name, date and amount are read before the delete so the activity log can still
            // quote them after the entity is removed.
            var expenseType = item.ExpenseType.ExpenseTypeName;
            var expenseDate = item.ExpenseDate;
            var amount = item.ExpenseAmount;

            this._transportVehicleExpenseService.DeleteTransportVehicleExpense(item);
            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleExpenseDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportVehicleExpense.Delete"), id, expenseType, expenseDate, amount);

            // Returns the page the grid was on, so the deleted row disappears without a separate
            // reload.
            return TransportVehicleExpenseList(command, transportVehicleId);
        }

        [HttpPost]
        public JsonResult TransportVehicleExpenseInsert(TransportVehicleExpenseModel model)
        {
            var success = false;
            // The reply starts as the localized no-access text, formatted with the permission's
            // system name, so an unauthorized caller gets success false and this message.
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageTransportVehicleExpenses.SystemName);

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleExpenses))
            {
                try
                {
                    var item = model.ToEntity();
                    // The creator is always the current user; any value the client sent in the
                    // model is overwritten.
                    item.CreatedByUserId = _workContext.CurrentUser.Id;
                    item = _ghTransportVehicleExpense.GetProxiedEntity(item);
                    this._transportVehicleExpenseService.InsertTransportVehicleExpense(item);
                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleExpenseInsert.SystemKeyword,
                        _localizationService.GetResource("ActivityLog.TransportVehicleExpense.Insert"), item.ExpenseType?.ExpenseTypeName, item.ExpenseDate, item.ExpenseAmount);

                    success = true;
                    message = _localizationService.GetResource("Web.TransportVehicleExpense.Insert.Success");
                }
                catch (Exception exc)
                {
                    success = false;
                    message = exc.ToAllMessages();
                }
            }
            return Json(new { success, message });
        }

        #endregion
    }
}
