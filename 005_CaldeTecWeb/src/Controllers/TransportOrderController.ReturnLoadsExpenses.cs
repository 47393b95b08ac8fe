/*
 * Serves the return-load search and the expense grid of a transport order. FindReturnLoadList
 * starts from the vehicle assigned to an order and finds where its route last unloads. It then
 * lists transport requests for the same vehicle type owned by the current user's company, and by
 * default keeps only those whose first loading stop is in that unloading city. The expense actions
 * read, delete and insert TransportVehicleExpense records through _transportVehicleExpenseService.
 * Delete re-runs TransportOrderExpenseList so the grid receives the refreshed page, and insert
 * answers with a success flag and message.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Expenses;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController : BaseSystemController
    {
        #region Read Items

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult FindReturnLoadList(GridCommand command, FindReturnLoadListModel model)
        {
            // Without the return-load permission, the grid receives plain text built from the
            // no-access resource with the permission name filled in.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleReturnLoadPlan)) return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportVehicleReturnLoadPlan"));

            // The list is empty by default, so a missing or unknown vehicle id yields an empty
            // grid with a total of 0.
            IEnumerable<TransportRequestModel> transportRequestModels = new List<TransportRequestModel>();
            var pagedList = new PagedList<TransportRequestModel>(transportRequestModels.OrderBy(x => x.PlannedLoadingDateTime).ToList(), command.Page - 1, command.PageSize);

            if (model.SearchTransportOrderVehicleId != null && model.SearchTransportOrderVehicleId > 0)
            {
                var transportOrderVehicle = _transportOrderVehicleService.GetTransportOrderVehicleById(model.SearchTransportOrderVehicleId.Value);
                if (transportOrderVehicle != null)
                {
                    // The two destination types are the first results of the two type queries.
                    // Their ids select request destinations here and are also passed to the list
                    // model factory for each row.
                    var _loadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(null, true, null, true, 0, int.MaxValue).FirstOrDefault();
                    var _unloadingType = _transportRequestDestinationService.GetAllTransportRequestDestinationTypes(null, null, true, true, 0, int.MaxValue).FirstOrDefault();
                    var transportVehicleType = transportOrderVehicle.TransportVehicle.TransportVehicleTypeId;
                    var loadingDestination = transportOrderVehicle.TransportOrder.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted && x.TransportRequestDestinationTypeId == _loadingType.Id).OrderBy(x => x.TransportationRouteSequence).FirstOrDefault().TransportDestination;
                    // The vehicle's last unloading stop is the non-deleted unloading destination
                    // with the highest TransportationRouteSequence.
                    var lastUnloadingDestination = transportOrderVehicle.TransportOrder.TransportRequest.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationTypeId == _unloadingType.Id).OrderByDescending(x => x.TransportationRouteSequence).FirstOrDefault().TransportDestination;

                    // Candidates match the vehicle's type, the searched country, city and town,
                    // and the current user's company, and they are all fetched in one page of size
                    // int.MaxValue.
                    var availableTransportRequests = _transportRequestService.GetAllTransportRequests(transportVehicleTypeId: transportVehicleType, pageSize: int.MaxValue, cityId: model.SearchCityId, countryId: model.SearchCountryId, townId: model.SearchTownId, ownerCompanyId: _workContext.CurrentUser.CompanyId, currentUser: _workContext.CurrentUser);
                    // With a city or town filter, every candidate is listed. Otherwise only
                    // requests whose first loading stop by lowest route sequence lies in the
                    // vehicle's last unloading city are kept. For example, a last unload at
                    // sequence 3 in city 34 keeps a request whose first loading stop is in city
                    // 34.
                    if (model.SearchCityId != null || model.SearchTownId != null)
                    {
                        transportRequestModels = availableTransportRequests.Select(x =>
                        {
                            TransportRequestModel transportRequestModel = x.ToModel<TransportRequest, TransportRequestModel>();
                            _transportRequestModelFactory.PrepareTransportRequestModelForList(transportRequestModel, x, _loadingType.Id, _unloadingType.Id);
                            return transportRequestModel;
                        });
                    }
                    else
                    {
                        // The Any check keeps requests that have no loading destination out of the
                        // city comparison.
                        transportRequestModels = availableTransportRequests.Where(x =>
                        x.TransportRequestDestinations.Any(y => !y.IsDeleted && y.TransportRequestDestinationTypeId == _loadingType.Id) &&
                        x.TransportRequestDestinations.Where(y => !y.IsDeleted && y.TransportRequestDestinationTypeId == _loadingType.Id).OrderBy(y => y.TransportationRouteSequence).FirstOrDefault().TransportDestination.CityId == lastUnloadingDestination.CityId)
                        .Select(x =>
                        {
                            TransportRequestModel transportRequestModel = x.ToModel<TransportRequest, TransportRequestModel>();
                            _transportRequestModelFactory.PrepareTransportRequestModelForList(transportRequestModel, x, _loadingType.Id, _unloadingType.Id);
                            return transportRequestModel;
                        });
                    }
                }
            }
            // Paging happens in memory after sorting by newest planned loading date first; grid
            // page 1 maps to index 0.
            pagedList = new PagedList<TransportRequestModel>(transportRequestModels.OrderByDescending(x => x.PlannedLoadingDateTime).ToList(), command.Page - 1, command.PageSize);
            var gridModel = new GridModel<TransportRequestModel>
            {
                Data = pagedList,
                Total = pagedList.TotalCount
            };

            return Json(gridModel);
        }

        #endregion Read Items

        #region Expense

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderExpenseList(GridCommand command, int transportOrderId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders)) return AccessDeniedView();

            // The service pages expenses by transport order directly, with the grid's 1-based page
            // turned into a 0-based index.
            var transportVehicleExpenses = _transportVehicleExpenseService.GetTransportVehicleExpenses(transportOrderId: transportOrderId, pageIndex: command.Page - 1, pageSize: command.PageSize);
            var transportVehicleExpenseModelList = new GridModel<TransportVehicleExpenseModel>
            {
                Data = transportVehicleExpenses.Select(x => x.ToModel<CaldeTec.Core.Domain.Expenses.TransportVehicleExpense, TransportVehicleExpenseModel>()),
                Total = transportVehicleExpenses.TotalCount
            };

            // Data is a deferred Select, so each enumeration maps fresh models. The edited models
            // are therefore collected into a list and assigned back; otherwise the serialized data
            // would lack ExpenseAmountUnFormatted.
            if (transportVehicleExpenseModelList.Data != null && transportVehicleExpenseModelList.Data.Count() > 0)
            {
                var transportVehicleExpenseModelData = new List<TransportVehicleExpenseModel>();
                foreach (TransportVehicleExpenseModel model in transportVehicleExpenseModelList.Data)
                {
                    // An expense with type id 209 and the exact name "Ekstra km" shows its amount
                    // without a currency sign, while all other expenses get " ₺" appended.
                    if (model.ExpenseTypeId == 209 && model.ExpenseTypeName == "Ekstra km")
                    {
                        model.ExpenseAmountUnFormatted = model.ExpenseAmount.ToString();
                    }
                    else
                    {
                        model.ExpenseAmountUnFormatted = model.ExpenseAmount.ToString() + " ₺";
                    }
                    transportVehicleExpenseModelData.Add(model);
                }
                transportVehicleExpenseModelList.Data = transportVehicleExpenseModelData;
            }

            return Json(transportVehicleExpenseModelList);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportOrderExpenseDelete(GridCommand command, int id, int transportOrderId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders)) return AccessDeniedView();

            //try to get a transportVehicleExpense with the specified id
            var transportVehicleExpense = _transportVehicleExpenseService.GetTransportVehicleExpenseById(id);
            // A missing id still returns the current grid page, together with an error
            // notification.
            if (transportVehicleExpense == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Expenses.IdNotFound"), true);

                return TransportOrderExpenseList(command, transportOrderId);
            }

            // Name, date and amount are read before deletion so the activity log can still record
            // them.
            var expenseTypeName = transportVehicleExpense.ExpenseType.ExpenseTypeName;
            var expenseDate = transportVehicleExpense.ExpenseDate;
            var expenseAmount = transportVehicleExpense.ExpenseAmount;

            _transportVehicleExpenseService.DeleteTransportVehicleExpense(transportVehicleExpense, false);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleExpenseDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleExpense.Delete"),
                id, expenseTypeName, expenseDate, expenseAmount);

            return TransportOrderExpenseList(command, transportOrderId);
        }

        [HttpPost]
        public JsonResult TransportOrderExpenseInsert(TransportVehicleExpenseModel model)
        {
            bool isSucceded = false;
            // The reply defaults to the no-access text, and the empty branch for a denied
            // permission returns that default with isSucceded false.
            string msg = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageTransportOrders.SystemName);

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportOrders)) { }
            else
            {
                try
                {
                    // The mapped entity is stamped with the current user and then replaced by the
                    // instance that _ghTransportVehicleExpense.GetProxiedEntity returns. That
                    // instance is the one inserted, and its ExpenseType supplies the name for the
                    // log entry.
                    var themodel = model.ToEntity<TransportVehicleExpenseModel, CaldeTec.Core.Domain.Expenses.TransportVehicleExpense>();
                    themodel.CreatedByUserId = _workContext.CurrentUser.Id;
                    themodel = _ghTransportVehicleExpense.GetProxiedEntity(themodel);
                    _transportVehicleExpenseService.InsertTransportVehicleExpense(themodel);
                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleExpenseInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleExpense.Insert"),
                        themodel.ExpenseType.ExpenseTypeName, themodel.ExpenseDate, themodel.ExpenseAmount);

                    isSucceded = true;
                    msg = _localizationService.GetResource("Web.TransportVehicleExpense.Insert.Success");
                }
                catch (Exception ex)
                {
                    // Any exception, including one from the log step after the insert, reports
                    // false with the text MiscExtensions.ToAllMessages builds from the exception.
                    isSucceded = false;
                    msg = MiscExtensions.ToAllMessages(ex);
                }
            }

            return Json(new {
                isSucceded,
                msg
            });
        }

        #endregion Expense
    }
}
