/*
 * Manages standard expense rates: an amount per expense type for a route from a loading
 * destination to an unloading destination, which can be narrowed by vehicle type and category and
 * is valid over a date range. Users import rates from an uploaded xlsx document, export them or a
 * blank template, and create or edit single rates. The import, export, create and edit actions all
 * require the ManageExpenseTypes permission. LoadStandartExpense turns the rates that match a
 * transport order into vehicle expense records for that order's first vehicle. The remaining
 * actions return JSON select lists of an order's route stops, vehicle types and vehicles.
 */
using AutoMapper;
using Melritor.Observer;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Expenses;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Payments;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequests;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportOrderController :
        BaseSystemController
    {
        [HttpPost]
        public virtual ActionResult InsertFromStandartExpenseTemplate(int documentId)
        {
            // The response starts as a failure with the no-access text. If the permission check
            // below fails, this pair is returned unchanged. Each later branch replaces the message
            // with its own outcome.
            var success = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageCustomerRateCard.SystemName);
            if (_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
            {
                var document = _documentService.GetDocumentById(documentId);
                if (document != null)
                {
                    // This is an exact, case-sensitive string comparison, so only the lowercase
                    // ".xlsx" extension gets past it.
                    if (document.FileExtension == ".xlsx")
                    {
                        var loadFileFullPath = _documentService.GetDocumentLocalPath(document, document.FileName);
                        if (System.IO.File.Exists(loadFileFullPath))
                        {
                            try
                            {
                                using (var fileStream = System.IO.File.OpenRead(loadFileFullPath))
                                {
                                    // The import manager returns a text report of the import. That
                                    // report is logged as an information entry for the current
                                    // user and is also sent back to the client as the message.
                                    message = _importManager.ImportStandartExpenseFromXlsx(fileStream);
                                    _logger.InsertLog(LogLevel.Information, $"{DateTime.Now} tarihli standart harcama kalemleri listesi yükleme günlüğü", message, _workContext.CurrentUser);
                                    success = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure while opening or importing the file leaves success
                                // false and sends back the exception messages.
                                message = ex.ToAllMessages();
                            }
                        }
                        else
                        {
                            message = _localizationService.GetResource("Web.Documents.FileNotFound");
                        }
                    }
                    else
                    {
                        message = _localizationService.GetResource("Web.Documents.FileExtension.NotCorrect");
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.Documents.NotFound");
                }
            }

            return Json(new { success, message });
        }

        [HttpPost]
        [ActionName("StandartExpense")]
        [ParameterBasedOnFormName("exportExcelTemplate", "exportExcelTemplate")]
        [FormValueRequired("exportexcel-all", "exportExcelTemplate")]
        [ValidateInput(false)]
        public virtual ActionResult ExportExcelAll(TransportOrderStandartExpenseListModel model, bool exportExcelTemplate)
        {
            // This check comes first, so a user without permission gets the access-denied view
            // before any template or export work starts.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
            {
                return AccessDeniedView();
            }

            IPagedList<TransportOrderStandartExpense> transportOrderStandartExpenses;

            // When the template flag is set, a blank import template is returned. The search
            // filters in the model are not used in that case.
            if (exportExcelTemplate)
            {
                var templateBytes = _exportManager.ExportStandartExpenseTemplateToXlsx();
                return File(templateBytes, MimeTypeMap.GetMimeType(".xlsx"), _localizationService.GetResource("web.customer.standard.expenditure.items.template") + ".xlsx");
            }

            // All matching non-deleted rates are fetched into one page of int.MaxValue rows, so
            // the export is not limited by the grid's paging. Vehicle category is not used as a
            // filter.
            transportOrderStandartExpenses = _transportOrderStandartExpenseService.GetAllTransportOrderStandartExpenses(
              parentTransportDestinationId: model.SearchParentTransportDestinationId,
              transportDestinationId: model.SearchTransportDestinationId,
              transportVehicleTypeId: model.SearchTransportVehicleTypeId,
              validityDate: model.SearchValidityStartDate,
              showDeleted: false,
              transportVehicleCategoryId: null,
              pageIndex: 0,
              pageSize: int.MaxValue, expenseType: model.SearchExpenseTypeId);
            try
            {
                var bytes = _exportManager.ExportTransportOrderStandartExpenseToXlsx(transportOrderStandartExpenses);
                return File(bytes, MimeTypeMap.GetMimeType(".xlsx"), _localizationService.GetResource("web.customer.standard.expenditure.items") + ".xlsx");
            }
            catch (Exception ex)
            {
                // If building the workbook fails, the error is shown as a notification and the
                // user is sent back to the rate list instead of receiving a file.
                ErrorNotification(ex, true, true);
                return RedirectToAction("StandartExpense");
            }
        }

        [HttpPost]
        public virtual ActionResult LoadStandartExpense(int TransportOrderId)
        {
            var result = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageCustomerRateCard.SystemName);

            var transportOrder = _transportOrderService.GetTransportOrderById(TransportOrderId);
            // The request is refused only when all three hold: the order exists, the user's
            // company is not its contractor company, and the user lacks ManageExpenseTypes. A
            // missing order skips this check and falls through to the not-found message below.
            if (transportOrder != null && transportOrder.ContractorCompanyId != _workContext.CurrentUser.CompanyId && !_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
                return Json(new { success = result, message = message });

            if (transportOrder != null)
            {
                var tr = transportOrder.TransportRequest.TransportRequestDestinations;
                if (tr.Count > 0)
                {
                    // The loading stop is the non-deleted destination whose route sequence is 0.
                    // Every other non-deleted stop is treated as an unloading stop.
                    var ldg = tr.FirstOrDefault(x => !x.IsDeleted && x.TransportationRouteSequence == 0);
                    if (ldg != null)
                    {
                        var unlds = tr.Where(x => !x.IsDeleted && x.TransportationRouteSequence != 0);
                        if (unlds.Count() > 0)
                        {
                            // Expenses are recorded only against the first vehicle assigned to the
                            // order. With no vehicle, nothing is inserted and the call fails.
                            var veh = transportOrder.TransportOrderVehicles.FirstOrDefault()?.TransportVehicle;
                            if (veh == null)
                                return Json(new { success = false, message = _localizationService.GetResource("Web.TransportOrders.Vehicles.NotFound") });
                            // Holds one amount per expense type id across all unloading stops.
                            // Unloading stops are handled in their stored order, so the first stop
                            // that supplies a given expense type decides its amount.
                            Dictionary<int, decimal> eps = new Dictionary<int, decimal>();
                            foreach (var unldid in unlds.Select(x => x.TransportDestinationId).ToArray())
                            {
                                // The rates are fetched for the loading-to-unloading pair that are
                                // valid on the order date. They are then sorted in memory, newest
                                // ValidityStart first. Within one start date, the descending sort
                                // on nullable ids puts rows with a set vehicle type or category
                                // ahead of rows with none, because the default comparer treats
                                // null as smallest.
                                var rp = _transportOrderStandartExpenseService.GetAllTransportOrderStandartExpenses(
                                           parentTransportDestinationId: ldg.TransportDestinationId,
                                           transportDestinationId: unldid,
                                           transportVehicleTypeId: null,
                                           validityDate: transportOrder.TransportOrderDate,
                                           showDeleted: false,
                                           transportVehicleCategoryId: null,
                                           pageIndex: 0,
                                           pageSize: int.MaxValue).OrderByDescending(a => a.ValidityStart)
                                           .ThenByDescending(a => a.ExpenseTypeId).ThenByDescending(a => a.TransportVehicleTypeId)
                                           .ThenByDescending(a => a.TransportVehicleCategoryId).ToList();
                                foreach (var s in rp)
                                {
                                   
                                    // A rate tied to a different vehicle type is skipped. A rate
                                    // with no vehicle type applies to any vehicle.
                                    if (s.TransportVehicleTypeId != null && s.TransportVehicleTypeId != veh.TransportVehicleTypeId) continue;

                                    // Only the first surviving rate per expense type is kept. For
                                    // example, if expense type 5 has one rate of 100 and a
                                    // later-starting rate of 120, the sort puts 120 first and 100
                                    // is ignored.
                                    if (!eps.ContainsKey(s.ExpenseTypeId))
                                    {
                                        eps.Add(s.ExpenseTypeId, s.ExpenseAmount);
                                    }
                                }
                            }
                            // Each kept expense type becomes one new non-annual expense dated on
                            // the order date, with its year taken from that date. If no rate
                            // matched, nothing is inserted, yet the call still reports success
                            // with "OK".
                            foreach (var item in eps)
                            {
                                var expenseTypeId = item.Key;
                                var amount = item.Value;

                                _transportVehicleExpenseService.InsertTransportVehicleExpense(new TransportVehicleExpense()
                                {
                                    TransportOrderId = TransportOrderId,
                                    TransportVehicleId = veh.Id,
                                    ExpenseTypeId = expenseTypeId,
                                    ExpenseAmount = amount,
                                    ExpenseDate = transportOrder.TransportOrderDate,
                                    IsAnnualFee = false,
                                    ExpenseYear = transportOrder.TransportOrderDate.Year,
                                    IsDeleted = false,
                                    CreatedOn = DateTime.Now,
                                    CreatedByUserId = _workContext.CurrentUser.Id
                                });
                            }
                            result = true;
                            message = "OK";
                        }
                        else
                        {
                            message = _localizationService.GetResource("web.unloading.destination.not.found");
                        }
                    }
                    else
                    {
                        message = _localizationService.GetResource("web.loading.destination.not.found");
                    }
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportRequests.Destinations.NotFound");
                }
            }
            else
            {
                message = _localizationService.GetResource("Web.TransportOrders.NotFound");
            }

            return Json(new { success = result, message = message });
        }

        public virtual ActionResult CreateStandartExpense()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
            {
                // The GET form throws on missing permission, while the POST action returns the
                // access-denied view instead.
                throw new UnauthorizedAccessException(StandardPermissionProvider.ManageExpenseTypes.SystemName);
            }

            //prepare model
            var model = new TransportOrderStandartExpenseModel();
            // A null entity is passed because no stored rate exists yet. The factory fills the
            // model's lookup data for the form.
            _transportOrderStandartExpenseModelFactory.PrepareTransportOrderStandartExpenseModel(model, null);
            return View(model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public virtual ActionResult CreateStandartExpense(TransportOrderStandartExpenseModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
            {
                return AccessDeniedView();
            }

            // A rate counts as a duplicate only when it has the same parent destination,
            // destination, vehicle type, category and expense type, and exactly the same
            // ValidityStart and ValidityEnd. A rate with an overlapping but different date range
            // is not caught here.
            var standartExpense = _standartExpenseService.GetAllTransportOrderStandartExpenses(parentTransportDestinationId: model.ParentTransportDestinationId, transportDestinationId: model.TransportDestinationId, transportVehicleTypeId: model.TransportVehicleTypeId, validityDate: null, transportVehicleCategoryId: model.TransportVehicleCategoryId, pageIndex: 0, pageSize: int.MaxValue, expenseType: model.ExpenseTypeId).Where(x => x.ValidityStart == model.ValidityStart && x.ValidityEnd == model.ValidityEnd).FirstOrDefault();
            if (standartExpense != null)
            {
                // A duplicate sends the form back with a model-level error, and nothing is saved.
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportOrderStandartExpense.Exists"));

                _transportOrderStandartExpenseModelFactory.PrepareTransportOrderStandartExpenseModel(model, null);
                return View(model);
            }

            if (ModelState.IsValid && standartExpense == null)
            {
                var standartexpense = new TransportOrderStandartExpense
                {
                    ParentTransportDestinationId = model.ParentTransportDestinationId,
                    TransportDestinationId = model.TransportDestinationId,
                    TransportVehicleTypeId = model.TransportVehicleTypeId,
                    TransportVehicleCategoryId = model.TransportVehicleCategoryId,
                    ExpenseTypeId = model.ExpenseTypeId,
                    ExpenseAmount = model.ExpenseAmount,
                    ValidityStart = model.ValidityStart,
                    ValidityEnd = model.ValidityEnd,
                    CreatedOn = DateTime.Now,
                    CreatedByUser = _workContext.CurrentUser.Id
                };
                standartExpense = standartexpense;
                _standartExpenseService.InsertTransportOrderStandartExpense(standartExpense);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderStandartExpenseInsert.SystemKeyword,
                                                    _localizationService.GetResource("ActivityLog.TransportOrderStandartExpense.Insert"));

                SuccessNotification(_localizationService.GetResource("Web.TransportOrderStandartExpenseInsert.Insert"), true);

                // The save-new button maps to continueNew, which opens a blank create form. Plain
                // save returns to the rate list.
                return continueNew ? RedirectToAction("CreateStandartExpense") : RedirectToAction("StandartExpense");
            }

            //prepare model
            _transportOrderStandartExpenseModelFactory.PrepareTransportOrderStandartExpenseModel(model, null);
            return View(model);
        }

        public virtual ActionResult EditStandartExpense(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
            {
                throw new UnauthorizedAccessException(StandardPermissionProvider.ManageExpenseTypes.SystemName);
            }

            var standartExpense = _transportOrderStandartExpenseService.GetTransportOrderStandartExpenseById(id);
            // Missing or soft-deleted rates are not editable and send the user back to the list.
            if (standartExpense == null || standartExpense.IsDeleted)
                //No standartExpense found with the specified id
                return RedirectToAction("StandartExpense");

            //prepare model
            var model = standartExpense.ToModel<TransportOrderStandartExpenseModel>();
            // Here the stored entity is passed to the factory, unlike the create form, so the
            // factory can use the rate's current values.
            _transportOrderStandartExpenseModelFactory.PrepareTransportOrderStandartExpenseModel(model, standartExpense);
            return View(model);
        }

        [HttpPost]
        [ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public virtual ActionResult EditStandartExpense(TransportOrderStandartExpenseModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageExpenseTypes))
            {
                return AccessDeniedView();
            }

            //try to get a standartExpense with the specified id
            var standartExpense = _standartExpenseService.GetTransportOrderStandartExpenseById(model.Id);
            // The rate is loaded again by the posted id, so a rate deleted while the form was open
            // is not updated.
            if (standartExpense == null || standartExpense.IsDeleted)
                //No standartExpense found with the specified id
                return RedirectToAction("StandartExpense");

            if (ModelState.IsValid)
            {
                // Every editable field is overwritten from the form. CreatedOn and the creating
                // user stay as stored, and only UpdatedByUser is set. No duplicate check is made,
                // unlike create.
                standartExpense.ParentTransportDestinationId = model.ParentTransportDestinationId;
                standartExpense.TransportDestinationId = model.TransportDestinationId;
                standartExpense.TransportVehicleTypeId = model.TransportVehicleTypeId;
                standartExpense.TransportVehicleCategoryId = model.TransportVehicleCategoryId;
                standartExpense.ExpenseTypeId = model.ExpenseTypeId;
                standartExpense.ExpenseAmount = model.ExpenseAmount;
                standartExpense.ValidityStart = model.ValidityStart;
                standartExpense.ValidityEnd = model.ValidityEnd;
                standartExpense.UpdatedByUser = _workContext.CurrentUser.Id;

                _standartExpenseService.UpdateTransportOrderStandartExpense(standartExpense);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportOrderStandartExpenseUpdate.SystemKeyword,
                                                    _localizationService.GetResource("ActivityLog.TransportOrderStandartExpense.Update"), standartExpense.Id);

                SuccessNotification(_localizationService.GetResource("Web.TransportOrderStandartExpense.Update"), true);
                // After an update, save-new also goes to the create form, not back to this rate's
                // edit form.
                return continueNew ? RedirectToAction("CreateStandartExpense") : RedirectToAction("StandartExpense");
            }

            //prepare model
            _transportOrderStandartExpenseModelFactory.PrepareTransportOrderStandartExpenseModel(model, null);
            // When validation fails, the factory runs with a null entity, as on create, and the
            // posted values are shown again.
            return View(model);
        }

        [HttpPost]
        public virtual ActionResult GetTransportOrderDestinations(int? transportOrderId)
        {
            var success = false;
            var message = _localizationService.GetResource("Web.TransportOrders.NotFound");
            var items = new List<SelectListItemModel>();
            // A null or non-positive id asks the user to choose an order. A positive id whose
            // order is missing keeps the not-found message. Both return success false with empty
            // data.
            if (transportOrderId.HasValue && transportOrderId.Value > 0)
            {
                var transportOrder = _transportOrderService.GetTransportOrderById(transportOrderId.Value);
                if (transportOrder != null)
                {
                    // Non-deleted stops are listed in route order. Each item id is the
                    // request-destination row id, not the destination id. The text starts with "+"
                    // for loading places and "-" otherwise, for example "+Depot (Town/City)".
                    items = transportOrder.TransportRequest.TransportRequestDestinations.Where(x => !x.IsDeleted).OrderBy(x => x.TransportationRouteSequence).Select(m => new SelectListItemModel
                    {
                        Id = m.Id.ToString(),
                        Text = string.Format("{0}{1} ({2}/{3})", m.TransportDestination.IsLoadingDestination ? "+" : "-", m.TransportDestination.DestinationName, m.TransportDestination.Town.TownName, m.TransportDestination.City.CityName),
                        Selected = false
                    })

                    .ToList();
                    // A preselected "Choose" placeholder with an empty id is placed at the top of
                    // the list.
                    items.Insert(0, new SelectListItemModel { Id = "", Text = _localizationService.GetResource("Web.Common.Choose"), Selected = true });
                    success = true;
                    message = "";
                }
            }
            else
            {
                message = _localizationService.GetResource("Web.TransportVehicleReturnLoadPlan.TransportOrder.Choose");
            }
            return Json(new { success, message, data = items });
        }

        public ActionResult GetAllTransportVehicleTypesForTransportOrderRequestDetail(int? vehicleTypeId)
        {
            // Only active, non-deleted vehicle types are listed. The type matching vehicleTypeId
            // is flagged selected, and AdditionalData carries its capacity in tons.
            var data = _transportVehicleTypeService.GetAllTransportVehicleTypes(showDeleted: false, showActive: true).Select(x =>
            new SelectListItemModel
            {
                Selected = vehicleTypeId == x.Id ? true : false,
                Text = x.VehicleTypeDescription,
                Id = x.Id.ToString(),
                AdditionalData = x.CapacityWeightTon
            }).ToList();
            // The placeholder has id "0" and capacity 0. AllowGet lets this list be fetched with a
            // GET request.
            data.Insert(0, new() { Selected = true, Text = _localizationService.GetResource("Web.Common.Choose"), Id = "0", AdditionalData = 0 });
            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        public ActionResult GetAllTransportVehicles(int? companyId=default)
        {
            // Only system admins and operational users may ask for another company's vehicles.
            var _pcompanyId = companyId.HasValue && (_workContext.CurrentUser.IsSystemAdmin() || _workContext.CurrentUser.IsOperational()) ? companyId.Value : _workContext.CurrentUser.CompanyId;
            // The result lists non-deleted vehicles as "plate - type - driver name" items.
            var data = _transportVehicleService.GetAllTransportVehicles(companyId: _pcompanyId, showDeleted: false).Select(x =>
            new SelectListItemModel
            {
                Selected = false,
                Text = $"{x.VehiclePlateNumber} - {x.TransportVehicleType.VehicleTypeDescription} - {x.DriverUser.GetFullName()}",
                Id = x.Id.ToString(),
                AdditionalData = ""
            }).ToList();
            // The preselected "All" entry with id "0" stands for no vehicle filter.
            data.Insert(0, new() { Selected = true, Text = _localizationService.GetResource("Web.Common.All"), Id = "0", AdditionalData = 0 });
            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        public ActionResult GetAllTransportVehicle(int selectedId)
        {
            var data = new List<SelectListItemModel>();
            // Returns a list with at most one item, the vehicle with this id, in the same text
            // format as the full list. If no vehicle has that id, the list is empty.
            var veh = _transportVehicleService.GetTransportVehicleById(selectedId);
            if (veh != null)
                data.Add(new()
                {
                    Selected = false,
                    Text = $"{veh.VehiclePlateNumber} - {veh.TransportVehicleType.VehicleTypeDescription} - {veh.DriverUser.GetFullName()}",
                    Id = veh.Id.ToString(),
                    AdditionalData = ""
                });

            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
    }
}
