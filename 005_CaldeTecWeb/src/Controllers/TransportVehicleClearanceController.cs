/*
 * ASP.NET MVC controller for transport vehicle clearances. It serves a paged, filterable clearance
 * grid, a detail view, creation with a same-day duplicate check, deletion (grid and JSON
 * variants), re-running a clearance, and bulk approval of clearances and of their balances, plus
 * read-only grids for a clearance's orders, balances and balance details. Every action except
 * Index first checks the ManageTransportVehicleClearance permission, and approved clearances can
 * be deleted or re-run only by system admins. Grid actions return Telerik GridModel JSON; form
 * actions rebuild dropdown data through the model factory before returning a view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportVehicles;
using Telerik.Web.Mvc;
using CaldeTec.Services.TransportDestinations.Abstract;

namespace CaldeTec.Web.Controllers
{
	/// <summary>
	/// Actions for listing, creating, deleting, re-running and approving clearances, with grids for
	/// their orders, balances and balance details.
	/// </summary>
	public class TransportVehicleClearanceController : BaseSystemController
	{
		#region Fields

		private readonly ITransportVehicleClearanceService _transportVehicleClearanceService;
		private readonly ITransportVehicleClearanceBalanceService _transportVehicleClearanceBalanceService;
		private readonly ITransportVehicleClearanceBalanceDetailService _transportVehicleClearanceBalanceDetailService;
		/// <summary>
		/// Fills the dropdown and lookup data of list and form models; it is called again before
		/// every view is re-shown so the lists are not empty after a post.
		/// </summary>
		private readonly ITransportVehicleClearanceModelFactory _transportVehicleClearanceModelFactory;
		private readonly IPermissionService _permissionService;
		private readonly IUserActivityService _userActivityService;
		private readonly ILocalizationService _localizationService;
		/// <summary>
		/// Supplies the current user, used for the system-admin checks and for the creator,
		/// approver and updater ids written on entities.
		/// </summary>
		private readonly IWorkContext _workContext;
		/// <summary>
		/// Used only to append expense type names to balance detail rows.
		/// </summary>
		private readonly IExpenseTypeService _expenseTypeService;
		/// <summary>
		/// Used only to resolve a clearance's destination name into WarehouseNames on grid rows.
		/// </summary>
		private readonly ITransportDestinationService _transportDestinationService;
		#endregion

		#region Ctor
		public TransportVehicleClearanceController(
			ITransportVehicleClearanceService transportVehicleClearanceService,
			ITransportVehicleClearanceBalanceService transportVehicleClearanceBalanceService,
			ITransportVehicleClearanceBalanceDetailService transportVehicleClearanceBalanceDetailService,
			ITransportVehicleClearanceModelFactory transportVehicleClearanceModelFactory,
			IPermissionService permissionService,
			IUserActivityService userActivityService,
			ILocalizationService localizationService,
			IWorkContext workContext,
			IExpenseTypeService expenseTypeService,
			ITransportDestinationService transportDestinationService)
		{
			_transportVehicleClearanceService = transportVehicleClearanceService;
			_transportVehicleClearanceBalanceService = transportVehicleClearanceBalanceService;
			_transportVehicleClearanceModelFactory = transportVehicleClearanceModelFactory;
			_transportVehicleClearanceBalanceDetailService = transportVehicleClearanceBalanceDetailService;
			_permissionService = permissionService;
			_userActivityService = userActivityService;
			_localizationService = localizationService;
			_workContext = workContext;
			_expenseTypeService = expenseTypeService;
			_transportDestinationService = transportDestinationService;
		}
		#endregion

		/// <summary>
		/// Sends the default route to the list page.
		/// </summary>
		public ActionResult Index()
		{
			return RedirectToAction("List");
		}

		#region List
		public ActionResult List()
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
				return AccessDeniedView();

			var model = new TransportVehicleClearanceListModel();
			_transportVehicleClearanceModelFactory.PrepareTransportVehicleClearanceListModel(model);

			return View(model);
		}
		[HttpPost]
		[GridAction(EnableCustomBinding = true)]
		public ActionResult TransportVehicleClearanceList(GridCommand command, TransportVehicleClearanceListModel model)
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
				return AccessDeniedView();

			// Telerik grid pages start at 1 and the service index at 0, so grid page 3 is
			// requested as pageIndex 2.
			var transportVehicleClearanceList = _transportVehicleClearanceService.GetAllTransportVehicleClearances(
				companyId: model.SearchCompanyId,
				vehicleId: model.SearchVehicleId,
				transportDestinationId: model.SearchTransportDestinationId,
				clearanceFromDate: model.SearchClearanceFromDate,
				clearanceToDate: model.SearchClearanceToDate,
				pageIndex: command.Page - 1,
				pageSize: command.PageSize, searchRegionId: model.SearchRegionId);

			// Data is a deferred Select projection, so entities are mapped to models only when it
			// is enumerated; Total is the count over all pages, not just this page.
			var gridModel = new GridModel<TransportVehicleClearanceModel>
			{
				Data = transportVehicleClearanceList.Select(x => x.ToModel<TransportVehicleClearance, TransportVehicleClearanceModel>()),
				Total = transportVehicleClearanceList.TotalCount
			};

			// Because Data is deferred, setting WarehouseNames on its items would be lost when it
			// is enumerated again, so the rows are copied into a concrete list and Data is
			// replaced with it. Destinations are loaded once for the whole page; rows with no
			// destination id or an id not in the list keep WarehouseNames unset.
			if (transportVehicleClearanceList != null && transportVehicleClearanceList.Count > 0)
			{
				var transportDestinationList = _transportDestinationService.GetAllTransportDestinations().ToList();
				var clearanceList = new List<TransportVehicleClearanceModel>();
				foreach (var itemTransportVehicleClearanceModel in gridModel.Data)
				{
					if(itemTransportVehicleClearanceModel.TransportDestinationId != null && transportDestinationList.Any(a => a.Id == itemTransportVehicleClearanceModel.TransportDestinationId))
					{
						var warehouse = transportDestinationList.First(a => a.Id == itemTransportVehicleClearanceModel.TransportDestinationId);
						itemTransportVehicleClearanceModel.WarehouseNames = warehouse.DestinationName;
					}
					clearanceList.Add(itemTransportVehicleClearanceModel);
				}
				gridModel.Data = clearanceList;
			}
			
			return Json(gridModel);
		}

		/// <summary>
		/// Grid delete: after deleting, it rebuilds the list model and returns the same JSON as
		/// TransportVehicleClearanceList for the same grid command, so the grid reloads the page it
		/// was on.
		/// </summary>
		[HttpPost]
		[GridAction(EnableCustomBinding = true)]
		public ActionResult TransportVehicleClearanceDelete(GridCommand command, int id, TransportVehicleClearanceListModel listModel)
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
				return AccessDeniedView();

			var transportVehicleClearance = _transportVehicleClearanceService.GetById(id);
			if (transportVehicleClearance == null)
				return Content(_localizationService.GetResource("Web.TransportVehicleClearances.IdNotFound"));
			
			// Non-admins cannot delete an approved clearance; system admins can.
			if (!_workContext.CurrentUser.IsSystemAdmin() && transportVehicleClearance != null && transportVehicleClearance.IsApproved)
				return Content(_localizationService.GetResource("Web.TransportVehicleClearance.Approved.Delete.NotAllowed"));

			// The id and date range are read before the delete call and passed as arguments to the
			// activity log entry.
			var transportVehicleClearanceId = transportVehicleClearance.Id;
			var clearanceFromDate = transportVehicleClearance.ClearanceFromDate;
			var clearanceToDate = transportVehicleClearance.ClearanceToDate;

			_transportVehicleClearanceService.DeleteTransportVehicleClearance(transportVehicleClearance);

			_userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleClearanceDelete.SystemKeyword,
				_localizationService.GetResource("ActivityLog.TransportVehicleClearance.Delete"),
				transportVehicleClearanceId, clearanceFromDate, clearanceToDate);

			_transportVehicleClearanceModelFactory.PrepareTransportVehicleClearanceListModel(listModel);
			return TransportVehicleClearanceList(command, listModel);
		}
		#endregion

		#region Detail
		/// <summary>
		/// Missing or soft-deleted clearances send the user back to the list instead of showing a
		/// detail page.
		/// </summary>
		public ActionResult Detail(int id)
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
				return AccessDeniedView();

			var transportVehicleClearance = _transportVehicleClearanceService.GetById(id);
			if (transportVehicleClearance == null || transportVehicleClearance.IsDeleted)
				return RedirectToAction("List");

			var model = transportVehicleClearance.ToModel<TransportVehicleClearance,TransportVehicleClearanceModel>();
			_transportVehicleClearanceModelFactory.PrepareTransportVehicleClearanceModel(model);

			return View(model);
		}
		/// <summary>
		/// Empty form with the factory's dropdown data.
		/// </summary>
		public ActionResult Create()
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
				return AccessDeniedView();
			var model = new TransportVehicleClearanceModel();
			_transportVehicleClearanceModelFactory.PrepareTransportVehicleClearanceModel(model);
			return View(model);
		}
		/// <summary>
		/// continueNew picks the redirect after a successful insert: back to a new Create form when
		/// true, to the list otherwise.
		/// </summary>
		[HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
		[FormValueRequired("save", "save-new")]
		[ValidateInput(false)]
		public ActionResult Create(TransportVehicleClearanceModel model, bool continueNew)
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
				return AccessDeniedView();
			

			// The end date is pushed to the last second of that day so clearances ending at any
			// time on it fall inside the search; for example 15.03 00:00:00 becomes 15.03
			// 23:59:59.
			var transportVehicleClearanceList = _transportVehicleClearanceService.GetAllTransportVehicleClearances
			(companyId: model.CompanyId, 
				vehicleId: model.TransportVehicleId, 
				transportDestinationId: model.TransportDestinationId,
				clearanceFromDate: model.ClearanceFromDate, 
				clearanceToDate: model.ClearanceToDate == null ? (DateTime?)null : ((DateTime)model.ClearanceToDate).AddDays(1).AddSeconds(-1)).ToList();
			if (transportVehicleClearanceList.Count > 0)
			{
				var exists = false;
				foreach (var transportVehicleClearance in transportVehicleClearanceList)
				{
					// A duplicate is a clearance found by the same company, vehicle and
					// destination filters whose start and end fall on the same calendar days as
					// the new one, compared as dd.MM.yyyy strings so times are ignored. For
					// example an existing 01.03 08:00 to 31.03 matches a new 01.03 to 31.03, while
					// one matching only the start day does not.
					if (model.ClearanceFromDate != null && transportVehicleClearance.ClearanceFromDate.ToString("dd.MM.yyyy") == ((DateTime) model.ClearanceFromDate).ToString("dd.MM.yyyy"))
					{
						if (model.ClearanceToDate != null && transportVehicleClearance.ClearanceToDate.ToString("dd.MM.yyyy") == ((DateTime) model.ClearanceToDate).ToString("dd.MM.yyyy"))
						{
							exists = true;
						}
					}
				}

				// The duplicate check runs before ModelState validation, so a duplicate is
				// reported even when the form is otherwise valid.
				if (exists)
				{
					ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleClearance.Exists"));
					_transportVehicleClearanceModelFactory.PrepareTransportVehicleClearanceModel(model);
					return View(model);
				}
			}


			
			if (ModelState.IsValid)
			{
				// The clearance date and creator are set on the server from the clock and the
				// current user, not from the posted form.
				var transportVehicleClearance = model.ToEntity<TransportVehicleClearanceModel, TransportVehicleClearance>();
				transportVehicleClearance.TransportVehicleClearanceDate = DateTime.Now;
				transportVehicleClearance.CreatedByUserId = _workContext.CurrentUser.Id;

				_transportVehicleClearanceService.InsertTransportVehicleClearance(transportVehicleClearance);
				_userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleClearanceInsert.SystemKeyword,
				   _localizationService.GetResource("ActivityLog.TransportVehicleClearance.Insert"), transportVehicleClearance.Id);

				SuccessNotification(_localizationService.GetResource("Web.TransportVehicleClearance.Insert"));
				return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
			}

			// Invalid form: the dropdown data is rebuilt so the view can show the errors with its
			// lists filled.
			_transportVehicleClearanceModelFactory.PrepareTransportVehicleClearanceModel(model);
			return View(model);
		}
		#endregion

		#region Orders

		/// <summary>
		/// Loads all orders of the clearance, sorts them by TransportOrderDate ascending and pages
		/// them in memory; grid page 1 with size 10 gives the first 10 orders. A missing clearance
		/// gives an error notification and a redirect to the list instead of grid JSON.
		/// </summary>
		[HttpPost]
		[GridAction(EnableCustomBinding = true)]
		public ActionResult TransportVehicleClearanceOrdersList(GridCommand command, int id)
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
				return AccessDeniedView();

			var transportVehicleClearance = _transportVehicleClearanceService.GetById(id);
			if (transportVehicleClearance == null)
			{
				ErrorNotification(_localizationService.GetResource("Web.TransportVehicleClearances.IdNotFound"));
				return RedirectToAction("List");
			}

			var transportVehicleClearanceOrders = new PagedList<Core.Domain.TransportOrders.TransportOrder>(transportVehicleClearance.TransportOrders.OrderBy(x => x.TransportOrderDate).ToList(), command.Page - 1, command.PageSize);

			var gridModel = new GridModel<Web.Models.TransportOrders.TransportOrderModel>
			{
				Data = transportVehicleClearanceOrders.Select(x => x.ToModel<Core.Domain.TransportOrders.TransportOrder, Web.Models.TransportOrders.TransportOrderModel>()),
				Total = transportVehicleClearanceOrders.TotalCount
			};
			return Json(gridModel);
		}

		#endregion

         #region Methods
         /// <summary>
         /// The actual recalculation is done by the service with the current user's id; every
         /// outcome redirects back to the Detail page with a notification.
         /// </summary>
         public ActionResult ReRun(int id)
           {
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
				return AccessDeniedView();

			var transportVehicleClearance = _transportVehicleClearanceService.GetById(id);
			if (transportVehicleClearance == null)
			{
				ErrorNotification(_localizationService.GetResource("Web.TransportVehicleClearances.IdNotFound"));
				return RedirectToAction("Detail", new { id });
			}


			// Same rule as delete: only system admins may re-run an approved clearance.
			if (!_workContext.CurrentUser.IsSystemAdmin() && transportVehicleClearance != null && transportVehicleClearance.IsApproved)
            {
				ErrorNotification(_localizationService.GetResource("Web.TransportVehicleClearance.Approved.ReRun.NotAllowed"));
				return RedirectToAction("Detail", new { id });
			}
			_transportVehicleClearanceService.ReRun(id, _workContext.CurrentUser.Id);

            SuccessNotification(_localizationService.GetResource("Web.TransportVehicleClearance.SuccessfulReRun"));
            return RedirectToAction("Detail", new { id = id });
        }


	    /// <summary>
	    /// JSON delete returning success and message. The message starts as the no-access text, so
	    /// a user without permission gets success false with that text.
	    /// </summary>
	    [HttpPost]
	    public JsonResult DeleteItem(int id)
	    {
	        var success = false;
	        var message = _localizationService.GetResource("web.common.no.access");

	        if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
				{
					var transportVehicleClearance = _transportVehicleClearanceService.GetById(id);
					if (transportVehicleClearance == null)
					{
						success = false;
						message = _localizationService.GetResource("Web.TransportVehicleClearances.IdNotFound");
						return Json(new { success = success, message = message });
					}
					
					// Approved clearances can be deleted here only by system admins, the same rule
					// as the grid delete.
					if (!_workContext.CurrentUser.IsSystemAdmin() && transportVehicleClearance != null && transportVehicleClearance.IsApproved)
	                {
	                    success = false;
	                    message = _localizationService.GetResource("Web.TransportVehicleClearance.Approved.Delete.NotAllowed");
	                    return Json(new { success = success, message = message });
					}
					// An already soft-deleted clearance is answered with the not-found message
					// rather than deleted again.
					if (transportVehicleClearance != null && !transportVehicleClearance.IsDeleted)
					{
						// Any exception from the delete or the log call is turned into success
						// false with the exception's message instead of an error page.
						try
						{
							var clearanceFromDate = transportVehicleClearance.ClearanceFromDate;
							var clearanceToDate = transportVehicleClearance.ClearanceToDate;

							_transportVehicleClearanceService.DeleteTransportVehicleClearance(transportVehicleClearance);
							success = true;
							message = "";

							_userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleClearanceDelete.SystemKeyword,
								_localizationService.GetResource("ActivityLog.TransportVehicleClearance.Delete"),
								id, clearanceFromDate, clearanceToDate);
	                    }
	                    catch (Exception e)
	                    {
	                        success = false;
	                        message = e.Message;
						}
					}
					else
					{
						message = _localizationService.GetResource("Web.TransportVehicleClearances.IdNotFound");
					}
				}

	        return Json(new { success = success, message = message });
	    }


	    /// <summary>
	    /// Bulk approval. Approves only clearances that are not approved, not deleted and have a
	    /// CalculationDate, so clearances never calculated are skipped. Success is true whenever
	    /// ids were sent, even if nothing was approved.
	    /// </summary>
	    [HttpPost]
	    public JsonResult ApproveSelected(int[] selectedIds)
	    {
	        var success = false;
	        var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageTransportVehicleClearance.SystemName);

	        if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
				{
					if (selectedIds != null && selectedIds.Length > 0)
					{
						var clearances = _transportVehicleClearanceService.GetByIds(selectedIds);
						var counter = 0;
						foreach (var item in clearances)
						{
							if (!item.IsApproved)
							{
								if (item.CalculationDate.HasValue && !item.IsDeleted)
								{
									// Approver and updater are set on the entity before Approve is
									// called so the service receives them with the change.
									item.ApprovedByUserId = _workContext.CurrentUser.Id;
									item.UpdatedByUserId = _workContext.CurrentUser.Id;
									_transportVehicleClearanceService.Approve(item);

									 // Approving a clearance also approves each of its non-deleted
									 // balances that is not yet approved; balances of skipped
									 // clearances are left untouched.
									 var transportVehicleClearanceBalances = _transportVehicleClearanceBalanceService.GetAllTransportVehicleClearanceBalances(x => x.TransportVehicleClearanceId == item.Id && !x.IsDeleted);
									 if (transportVehicleClearanceBalances != null && transportVehicleClearanceBalances.Count > 0)
									 {
										 foreach (var clearanceBalance in transportVehicleClearanceBalances)
										 {
											 if (!clearanceBalance.IsApproved && !clearanceBalance.IsDeleted)
											 {
												 clearanceBalance.ApprovedByUserId = _workContext.CurrentUser.Id;
												 clearanceBalance.UpdatedByUserId = _workContext.CurrentUser.Id;
												 _transportVehicleClearanceBalanceService.ApproveTransportVehicleClearanceBalance(clearanceBalance);
											 }
										 }
									 }

									// Counts clearances approved in this call; for example with 5
									// ids, 2 already approved and 1 without a CalculationDate, the
									// success text is formatted with 2 and 5.
									counter++;
								}
							}
						}

						success = true;
						message = string.Format(_localizationService.GetResource("Web.TransportVehicleClearance.Approve.Success"), counter, clearances.Count);
					}
					else
					{
						message = _localizationService.GetResource("Web.TransportVehicleClearance.NoneSelected");
					}
				}

	        return Json(new { success = success, message = message });
	    }





        #endregion


        #region TransportVehicleClearanceBalance

		/// <summary>
		/// Non-deleted balances of one clearance; no grid command is taken, so the grid gets
		/// whatever the service returns in one call.
		/// </summary>
		[HttpPost]
		[GridAction(EnableCustomBinding = true)]
		public ActionResult TransportVehicleClearanceBalanceList(int clearanceId)
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
				return AccessDeniedView();

			var balanceList = _transportVehicleClearanceBalanceService.GetAllTransportVehicleClearanceBalances(x=>x.TransportVehicleClearanceId == clearanceId && !x.IsDeleted);

			var gridModel = new GridModel<TransportVehicleClearanceBalanceModel>
			{
				Data = balanceList.Select(x => x.ToModel<TransportVehicleClearanceBalance, TransportVehicleClearanceBalanceModel>()),
				Total = balanceList.TotalCount
			};

			return Json(gridModel);
		}

		#endregion

		#region TransportVehicleClearanceBalanceDetail

		/// <summary>
		/// Non-deleted details of one balance. Rows whose RelatedId matches an expense type get its
		/// name appended to FormulaParameterName, for example "Fuel" with expense type "Diesel"
		/// becomes "Fuel (Diesel)".
		/// </summary>
		[HttpPost]
		[GridAction(EnableCustomBinding = true)]
		public ActionResult TransportVehicleClearanceBalanceDetailList(int balanceId)
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
				return AccessDeniedView();

			var balanceDetailItemList = _transportVehicleClearanceBalanceDetailService.GetAllTransportVehicleClearanceBalanceDetails(x => x.TransportVehicleClearanceBalanceId == balanceId && !x.IsDeleted);

			var gridModel = new GridModel<TransportVehicleClearanceBalanceDetailModel>
			{
				Data = balanceDetailItemList.Select(x => x.ToModel<TransportVehicleClearanceBalanceDetail, TransportVehicleClearanceBalanceDetailModel>()),
				Total = balanceDetailItemList.TotalCount
			};
			if (gridModel.Data != null && balanceDetailItemList != null && balanceDetailItemList.Count > 0)
			{
				// Expense types are loaded only when at least one row has a RelatedId; otherwise
				// the deferred Data is returned as is.
				if (balanceDetailItemList.Any(a=>a.RelatedId.HasValue))
				{
					var balanceDetailItemListModelNew = new List<TransportVehicleClearanceBalanceDetailModel>();
					var expenseTypeList = _expenseTypeService.GetExpenseTypes();
					// ToList materialises the mapped models so the appended names survive; they
					// are collected into a new list that replaces Data.
					foreach (var item in gridModel.Data.ToList())
					{
						if (item.RelatedId.HasValue && expenseTypeList.Any(a => a.Id == item.RelatedId))
						{
							item.FormulaParameterName += " (" + expenseTypeList.First(a => a.Id == item.RelatedId).ExpenseTypeName + ")";
						}

						balanceDetailItemListModelNew.Add(item);
					}

					gridModel.Data = balanceDetailItemListModelNew;
				}
			}

			return Json(gridModel);
		}

		/// <summary>
		/// Approves the selected balances directly. Unlike ApproveSelected there is no
		/// CalculationDate check; only approved or deleted balances are skipped.
		/// </summary>
		[HttpPost]
		public JsonResult ApproveSelectedBalance(int[] selectedIds)
		{
			var success = false;
			var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageTransportVehicleClearance.SystemName);

			if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleClearance))
			{
				if (selectedIds != null && selectedIds.Length > 0)
				{
					var balances = _transportVehicleClearanceBalanceService.GetTransportVehicleClearanceBalancesByIds(selectedIds);
					var counter = 0;
					foreach (var item in balances)
					{
						if (!item.IsApproved && !item.IsDeleted)
						{
							item.ApprovedByUserId = _workContext.CurrentUser.Id;
							item.UpdatedByUserId = _workContext.CurrentUser.Id;
							_transportVehicleClearanceBalanceService.ApproveTransportVehicleClearanceBalance(item);
							counter++;
						}
					}

					success = true;
					// Formatted with the number approved in this call and the number of balances
					// found for the ids, for example 3 of 4 when one was already approved.
					message = string.Format(_localizationService.GetResource("Web.TransportVehicleClearance.Balance.Approve.Success"), counter, balances.Count);
				}
				else
				{
					message = _localizationService.GetResource("Web.TransportVehicleClearance.Balance.NoneSelected");
				}
			}

			return Json(new { success = success, message = message });
		}

		#endregion
	}
}
