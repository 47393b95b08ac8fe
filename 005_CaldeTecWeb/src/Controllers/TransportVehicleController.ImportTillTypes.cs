/*
 * Serves the transport vehicle screens' AJAX and form endpoints. These cover a paged vehicle
 * picker, single-vehicle insert, Excel import from a stored document, recording a vehicle's daily
 * out-of-service day, a non-worked vehicle check, driver and km lookup, vehicle region info, a
 * fuel purchase call, and create, list, delete and edit for till types. Most POST actions start
 * from a failed result and a no-access message, overwrite both once permission and data checks
 * pass, and return a small JSON object with Result and Message. All actions share the controller's
 * injected services and read the current user and company from _workContext. The till type list
 * view renders an empty model, and its Telerik grid then posts to TillTypeDataList; delete ends by
 * calling TillTypeDataList so the grid receives fresh rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Data;
using CaldeTec.Services.Companies;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportVehicles;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public partial class TransportVehicleController : BaseSystemController
    {
        #region Method

        /// <summary>
        /// Builds a paged picker list of the vehicles visible to the current user. It loads the
        /// whole matching set, can put a caller-supplied label entry in front, and cuts 30 items
        /// per page in memory. For example, 65 vehicles plus a label give total 66, and page 2
        /// skips 60 and returns the last 6.
        /// </summary>
        public JsonResult AllUserAuthorizedVehicles(string label, int? selectedId, string query, int page = 0)
        {
            // Paging arguments 0 and int.MaxValue request every match at once, so the Skip/Take
            // below is the only paging; query carries the search text and the current user limits
            // the result to that user's vehicles.
            var vehicles = _transportVehicleService.GetAllTransportVehicles(
                null,
                null,
                null,
                null,
                query,
                null,
                true,
                null,
                _workContext.CurrentUser,
                null,
                false,
                0,
                int.MaxValue,
                null,
                null
                );
            if (!string.IsNullOrWhiteSpace(label))
            {
                // The placeholder is inserted before projection, so it always sits first on page 0
                // and is counted in total; its Id of 0 becomes an empty id string in the output.
                vehicles.Insert(0, new TransportVehicle { VehiclePlateNumber = label, Id = 0 });
            }

            // Each label is the plate number, then the driver's full name in parentheses when a
            // driver is set, then a deleted marker for soft-deleted vehicles; highlight marks the
            // row whose Id equals selectedId.
            var list = vehicles
                        .Select(m => new
                        {
                            id = m.Id > 0 ? m.Id.ToString() : string.Empty,
                            label = string.Format("{0}{1}{2}", m.VehiclePlateNumber,
                                                                m.DriverUser != null ? " (" + m.DriverUser.GetFullName() + ")" : string.Empty,
                                                                m.IsDeleted ? " ( Silindi )" : ""),
                            highlight = m.Id == selectedId,
                            total = vehicles.Count
                        })
                        .Skip(page * 30)
                        .Take(30);

            // AllowGet is required because MVC refuses to return JSON for a GET request without
            // it.
            return new JsonResult { Data = list, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Inserts one vehicle unless its plate number already exists in the target company. The
        /// company is companyId when given and otherwise the current user's company, in which case
        /// CompanyId.Value requires the user to have a company. The response carries the new Id, or
        /// 0 when nothing was inserted.
        /// </summary>
        [HttpPost]
        public ActionResult InsertTransportVehicle(TransportVehicleModel model, int? companyId)
        {
            var result = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportVehicles");
            var modelId = 0;

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles))
            {

                // Plate uniqueness is checked per company, so the same plate can exist in two
                // different companies.
                var _transportVehicle = _transportVehicleService.GetTransportVehicleByPlateNumber(model.VehiclePlateNumber, companyId ?? _workContext.CurrentUser.CompanyId.Value);
                if (_transportVehicle == null)
                {
                    var cultureInfo = new CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
                    var textInfo = cultureInfo.TextInfo;

                    // The lookup result is always null on this branch, so the entity's values come
                    // from the model.
                    _transportVehicle = model.ToEntity(_transportVehicle);
                    if (companyId.HasValue)
                    {
                        _transportVehicle.CompanyId = companyId.Value;
                    }
                    else
                    {
                        _transportVehicle.CompanyId = _workContext.CurrentUser.CompanyId.Value;
                    }

                    // Local server time, not UTC, is stored as the added date.
                    _transportVehicle.VehicleAddedDate = DateTime.Now;
                    _transportVehicle.AddedByUserId = _workContext.CurrentUser.Id;
                    _transportVehicle.IsDeleted = false;

                    _transportVehicleService.InsertTransportVehicle(_transportVehicle);

                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicles.Insert"), _transportVehicle.VehiclePlateNumber);

                    result = true;
                    message = "";
                    // The Id is read after the insert call, which is where the entity receives its
                    // database key.
                    modelId = _transportVehicle.Id;
                }
                else
                {
                    message = _localizationService.GetResource("Web.TransportVehicles.Fields.VehiclePlateNumber.Exists");
                }
            }

            return Json(new
            {
                Result = result,
                Message = message,
                Id = modelId
            });
        }

        /// <summary>
        /// Imports vehicles from an uploaded document that must exist, have the exact lowercase
        /// extension .xlsx and still be present on disk. The import manager's returned text becomes
        /// the message, and Result is true whenever the import returns without throwing.
        /// </summary>
        [HttpPost]
        public ActionResult InsertFromTemplate(int documentId, int? companyId)
        {
            var result = false;
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "");

            // Any one of these three grants access: the manage-vehicles permission, the system
            // admin role or the operational role.
            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicles) || _workContext.CurrentUser.IsSystemAdmin() || _workContext.CurrentUser.IsOperational())
            {
                var document = _documentService.GetDocumentById(documentId);
                if (document != null)
                {
                    if (document.FileExtension == ".xlsx")
                    {
                        var filePath = _documentService.GetDocumentLocalPath(document, document.FileName);
                        if (System.IO.File.Exists(filePath))
                        {
                            try
                            {
                                // The file stream is disposed as soon as the import returns,
                                // including when it throws.
                                using (var stream = System.IO.File.OpenRead(filePath))
                                {
                                    // Without companyId the vehicles go to the current user's
                                    // company; otherwise they go to the given company.
                                    if (!companyId.HasValue)
                                    {
                                        message = _importManager.ImportTransportVehiclesFromXlsx(stream, _workContext.CurrentUser.CompanyId.Value);
                                    }
                                    else
                                    {
                                        var supplierCompany = _companyService.GetCompanyById(companyId.Value);
                                        message = _importManager.ImportTransportVehiclesFromXlsx(stream, companyId.Value);

                                    }

                                    result = true;
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // Any failure during the import is flattened into the message
                                // text, and Result stays false.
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

            return Json(new
            {
                Result = result,
                Message = message,
            });
        }

        /// <summary>
        /// Records a single non-working day for a vehicle. It is refused when that vehicle already
        /// has orders that day which start from its registered warehouse, or when the same vehicle
        /// already has a record for that exact date. It expects the vehicle to exist,
        /// NonWorkingDate to have a value, and the vehicle to have a registered-warehouse
        /// destination, because First throws when nothing matches.
        /// </summary>
        [HttpPost]
        public JsonResult DailyOutOfServiceInsert(TransportVehicleDailyOutOfServiceModel model)
        {
            bool result = false;
            string message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageTransportVehicleDailyOutOfServices.SystemName);

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleDailyOutOfServices))
            {
                var _transportVehicle = _transportVehicleService.Get(x => x.Id == model.TransportVehicleId).FirstOrDefault();

                // The day runs from midnight to 23:59:59 of NonWorkingDate. Orders count when they
                // have status Boarded or 13 and their sequence-0 loading destination equals the
                // vehicle's registered warehouse.
                var _orders = _transportOrderService.GetAllTransportOrders(
                       companyId: _workContext.CurrentUser.CompanyId, transportOrderDateFrom: model.NonWorkingDate.Value.Date, transportOrderDateTo: model.NonWorkingDate.Value.Date.AddDays(1).AddSeconds(-1), transportOrderVehiclePlateNumber: _transportVehicle.VehiclePlateNumber).Where(a=>((a.TransportOrderStatusId == (int)TransportOrderStatusEnum.Boarded) || (a.TransportOrderStatusId == 13) )&& a.TransportRequest.TransportRequestDestinations.First(x => x.TransportationRouteSequence==0 && x.TransportDestination.IsLoadingDestination && !x.IsDeleted).TransportDestinationId == _transportVehicle.TransportVehicleDestinations.First(x=>x.IsRegisteredWarehouse).TransportDestinationId).ToList();
                if (_orders != null && _orders.Count > 0)
                {
                    message = _localizationService.GetResource("Web.TransportOrder.Value.For.This.Day");
                }
                else
                {
                    // Filters by the one date on both ends, then requires an exact NonWorkingDate
                    // match, which blocks duplicates for the same vehicle and day.
                    var _transportVehicleDailyOutOfServices = _transportVehicleDailyOutOfOrderService.GetTransportVehicleDailyOutOfServices(
                       transportVehicleId: model.TransportVehicleId,
                       nonWorkingDateFrom: model.NonWorkingDate,
                       nonWorkingDateTo: model.NonWorkingDate).FirstOrDefault(x => x.NonWorkingDate == model.NonWorkingDate);

                    if (_transportVehicleDailyOutOfServices == null)
                    {
                        _transportVehicleDailyOutOfServices = model.ToEntity();
                        _transportVehicleDailyOutOfServices.CreatedByUserId = _workContext.CurrentUser.Id;

                        // The entity is replaced by its proxied form before insert; the activity
                        // log below then reads its TransportVehicle and TransportVehicleStatus
                        // navigation properties.
                        _transportVehicleDailyOutOfServices = _ghTransportVehicleDailyOutOfService.GetProxiedEntity(_transportVehicleDailyOutOfServices);
                        _transportVehicleDailyOutOfOrderService.InsertTransportVehicleDailyOutOfService(_transportVehicleDailyOutOfServices);

                        _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleDailyOutOfServiceInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleDailyOutOfService.Insert"), _transportVehicleDailyOutOfServices.TransportVehicle.VehiclePlateNumber, _transportVehicleDailyOutOfServices.NonWorkingDate, _transportVehicleDailyOutOfServices.TransportVehicleStatus.TransportVehicleStatusName);

                        result = true;
                        message = _localizationService.GetResource("Web.TransportVehicleDailyOutOfServices.Insert.Success");
                    }
                    else
                    {
                        message = _localizationService.GetResource("Web.TransportVehicleDailyOutOfServices.Duplicate.Exists");
                    }

                }


            }

            return Json(new
            {
                Result = result,
                Message = message,
            });
        }

        /// <summary>
        /// Lists vehicles reported by a stored procedure for a user over dayCount days. Users other
        /// than the requested one get an empty list unless they are system admins.
        /// </summary>
        [HttpPost]
        public JsonResult NonWorkedVehicles(int UserId, int dayCount)
        {
            if (UserId != _workContext.CurrentUser.Id && !_workContext.CurrentUser.IsSystemAdmin())
                return Json(new List<NonWorkedVehicleModel>());

            // Both values go in as SQL parameters, not concatenated into the command text.
            List<NonWorkedVehicleModel> NonWorkedVehicles = _dbContext.SqlQuery<NonWorkedVehicleModel>("EXEC SP_CheckNonWorkedVehicles @UserId, @dayCount",
               new SqlParameter("@UserId", UserId),
               new SqlParameter("@dayCount", dayCount)).ToList();
            if (!NonWorkedVehicles.Any())
            {
                // The session flag is set only when the procedure returns no vehicles.
                Session["IsCheckedThisDayTransportVehicleDailyOutOfService"] = true;
            }

            return Json(NonWorkedVehicles);
        }

        /// <summary>
        /// Returns a vehicle's default driver id and current km. The driver id travels in the
        /// DistrictId property, and both values are 0 with "Not found!" when the id matches no
        /// vehicle.
        /// </summary>
        [HttpPost]
        public ActionResult GetDefaultDriverId(int transportVehicleId)
        {
            var result = false;
            var message = "Not found!";
            var defaultDriverId = 0;
            int km = 0;

            var vehicle = _transportVehicleService.GetTransportVehicleById(transportVehicleId);
            if (vehicle != null)
            {
                defaultDriverId = vehicle.DriverUserId;
                result = true;
                message = "";
                km = vehicle.VehicleKm;
            }

            return Json(new
            {
                Result = result,
                Message = message,
                DistrictId = defaultDriverId,
                KM = km
            });
        }

        /// <summary>
        /// Returns the vehicle's id, type, category and the region of its registered warehouse, or
        /// null data when the vehicle does not exist. It requires a registered-warehouse
        /// destination and at least one region on that destination, since First and
        /// FirstOrDefault().Id throw otherwise.
        /// </summary>
        public JsonResult GetVehicleInfoById(int id)
        {
            var _transportVehicle = _transportVehicleService.GetTransportVehicleById(id);

            VehicleInfoResult vehicleInfo = null;
            if (_transportVehicle != null)
            {
                int registeredWarehouseId = _transportVehicle.TransportVehicleDestinations.First(a => a.IsRegisteredWarehouse).TransportDestinationId ;
                var transportDestination = _transportDestinationService.GetTransportDestinationById(registeredWarehouseId);
                vehicleInfo = new VehicleInfoResult
                {
                    VehicleId = id,
                    TransportVehicleTypeId = _transportVehicle.TransportVehicleTypeId,
                    TransportVehicleCategoryId = _transportVehicle.TransportVehicleCategoryId,
                    RegionId = transportDestination.Regions.FirstOrDefault().Id
                };
            }

            return new JsonResult { Data = vehicleInfo, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #region Vehicle Fuel Purchase

        /// <summary>
        /// Looks up the plate number within the current user's company and, when the vehicle is
        /// found, calls the last-month fuel purchase method for that plate and sets Result to true.
        /// </summary>
        [HttpPost]
        public ActionResult TransportVehicleFuelPurchaseUpdate(string vehiclePlateNumber)
        {
            var result = false;
            var message = _localizationService.GetResource("Web.TransportVehicles.NotFound");

            var _transportVehicle = _transportVehicleService.GetTransportVehicleByPlateNumber(vehiclePlateNumber, _workContext.CurrentUser.CompanyId.Value);
            if (_transportVehicle != null)
            {
                _transportVehicleService.GetLastMonthFuelPurchaseByPlateNumber(_transportVehicle.VehiclePlateNumber);
                result = true;
            }


            return Json(new
            {
                Result = result,
                Message = message,
            });
        }

        #endregion

        #region Till Type

        // Till Type Listesi 
        public ActionResult TillTypeList()
        {
            // Only the empty filter model is rendered here; the grid loads its rows through
            // TillTypeDataList.
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleTillTypes))
                return AccessDeniedView();

            var listModel = new TransportVehicleTillTypeListModel();

            return View(listModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TillTypeDataList(GridCommand command, TransportVehicleTillTypeListModel model)
        {
            // On denial a plain text message is returned instead of grid JSON.
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleTillTypes))
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess")));

            // The base query always excludes soft-deleted till types, and each filter below
            // narrows the same query before paging.
            var _transportVehicleTillTypes = _transportVehicleService.GetTransportVehicleTillTypes(x => x.IsDeleted == false);

            // The search is case-insensitive and uses the trimmed term, so " Box " matches "box"
            // inside "Cargo BOX".
            if (!string.IsNullOrWhiteSpace(model.SearchTillType))
                _transportVehicleTillTypes = _transportVehicleTillTypes.Where(x => x.TillType.ToLower().Contains(model.SearchTillType.Trim().ToLower()));

            if (model.SearchDateFrom.HasValue)
            {
                _transportVehicleTillTypes = _transportVehicleTillTypes.Where(x => x.RecordAddedDate >= model.SearchDateFrom);
            }

            if (model.SearchDateTo.HasValue)
            {
                // The upper bound is exclusive: a SearchDateTo at midnight excludes records added
                // during that day.
                _transportVehicleTillTypes = _transportVehicleTillTypes.Where(x => x.RecordAddedDate < model.SearchDateTo);
            }

            // Telerik pages start at 1 and the service expects a zero-based index, so grid page 1
            // becomes index 0.
            var items = _transportVehicleService.GetAllTransportVehicleTillTypes(_transportVehicleTillTypes, command.Page - 1, command.PageSize);

            // OrderNumber is counted per page, so every page numbers its rows from 1; the Id
            // ordering likewise applies only within the page already fetched.
            int _index = 0;
            var gridModel = new GridModel<TransportVehicleTillTypeModel>
            {
                Data = items.OrderBy(x => x.Id).Select(x =>
                {
                    var _betweenDestinationByTransportVehicleFuelPurchaseModel = x.ToModel<TransportVehicleTillTypeModel>();
                    _betweenDestinationByTransportVehicleFuelPurchaseModel.OrderNumber = ++_index;

                    return _betweenDestinationByTransportVehicleFuelPurchaseModel;
                }),
                Total = items.TotalCount
            };


            return Json(gridModel);
        }

        /// <summary>
        /// Deletes a till type by id and answers with the refreshed grid data. An unknown id adds
        /// an error notification and still returns the grid.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TillTypeDelete(GridCommand command, int id, TransportVehicleTillTypeListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleTillTypes))
                return AccessDeniedView();

            var _transportVehicleTillType = _transportVehicleService.GetTransportVehicleTillTypeById(id);
            if (_transportVehicleTillType == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportVehicleTillType.IdNotFound"), true);
                return TillTypeDataList(command, listModel);
            }
            // The log text is captured before the delete, while Id and TillType can still be read
            // from the entity.
            var _jsonOld = $"id = {_transportVehicleTillType.Id} - TillType = {_transportVehicleTillType.TillType} ";
            _transportVehicleService.DeleteTransportVehicleTillType(_transportVehicleTillType, false);
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTillTypeDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleTillType.Delete"), _jsonOld);

            SuccessNotification(_localizationService.GetResource("Web.TransportVehicleTillType.Delete.Success"), true);
            return TillTypeDataList(command, listModel);
        }

        public ActionResult CreateTillType()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleTillTypes))
                return AccessDeniedView();
            var model = new TransportVehicleTillTypeModel();
            return View(model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueNew to true when the form contains a "save-new"
        /// field, and FormValueRequired lets this action run only for the save or save-new buttons.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired(new[] { "save", "save-new" })]
        [ValidateInput(false)]
        public ActionResult CreateTillType(TransportVehicleTillTypeModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleTillTypes))
                return AccessDeniedView();

            // A duplicate needs both a case-insensitive name match and the same IsActive value. An
            // active "Box" blocks a new active "BOX", but an inactive "box" is still accepted.
            var existingTillType = _transportVehicleService.GetTransportVehicleTillTypes(a => a.TillType.ToUpper() == model.TillType.ToUpper() && a.IsActive == model.IsActive).FirstOrDefault();
            if (existingTillType != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleTillType.Fields.Data.Exists"));

            // The duplicate error added above makes ModelState invalid, so the form is shown again
            // instead of inserting.
            if (ModelState.IsValid)
            {
                var _transportVehicleTillType = model.ToEntity();
                _transportVehicleTillType.AddedByUserId = _workContext.CurrentUser.Id;
                _transportVehicleTillType.RecordAddedDate = DateTime.Now;

                _transportVehicleService.InsertTransportVehicleTillType(_transportVehicleTillType);

                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTillTypeInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleTillType.Insert"));

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleTillType.Insert"), true);

                // Save-and-new opens an empty create form; plain save returns to the list.
                return continueNew ? RedirectToAction("CreateTillType") : RedirectToAction("TillTypeList");
            }

            return View(model);
        }

        public ActionResult EditTillType(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleTillTypes))
                return AccessDeniedView();

            var _transportVehicleTillType = _transportVehicleService.GetTransportVehicleTillTypeById(id);
            // Missing and soft-deleted till types both send the user back to the list, not to an
            // error page.
            if (_transportVehicleTillType == null || _transportVehicleTillType.IsDeleted)
            {
                return RedirectToAction("TillTypeList");
            }

            var model = _transportVehicleTillType.ToModel<TransportVehicleTillTypeModel>();

            return View(model);
        }

        #endregion
        #endregion
    }
}
