/*
 * Provides the admin screens for two lookup lists, vehicle insurance companies and vehicle
 * ownership statuses, and declares two small data classes. Every action first checks the list's
 * permission. The grid data actions filter and page records through the services, then number the
 * rows. Delete actions record a text snapshot, delete the record, log the activity and return the
 * refreshed grid data. Create and edit posts add a model error on duplicates, stamp the current
 * user and time, log the activity and redirect. A form that fails validation is shown again with
 * its input.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Data;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Services.Vehicles;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Core.Domain.TransportRequests;

namespace CaldeTec.Web.Controllers
{
  /// <summary>
  /// Holds a vehicle id together with its region, transport type and transport category ids as
  /// plain settable integers.
  /// </summary>
  public class VehicleInfoResult
  {
    public int VehicleId { get; set; }
    public int RegionId { get; set; }
    public int TransportVehicleTypeId { get; set; }
    public int TransportVehicleCategoryId { get; set; }
  }

  /// <summary>
  /// Pairs a vehicle's id and plate number with a single day value.
  /// </summary>
  public class NonWorkedVehicleModel
  {
    public DateTime NonWorkedDay { get; set; }
    public int VehicleId { get; set; }
    public string PlateNumber { get; set; }
  }

  public partial class TransportVehicleController : BaseSystemController
  {
    #region Insurance Companies

    /// <summary>
    /// Grid data source for insurance companies: builds a filtered query, pages it through the
    /// service and returns the page as JSON with its total count.
    /// </summary>
    [HttpPost]
    [GridAction(EnableCustomBinding = true)]
    public ActionResult InsuranceCompanyDataList(GridCommand command, TransportVehicleInsuranceCompanyListModel model)
    {
      // A failed check here returns the localized no-access text as content, not the access-denied
      // view that the page actions return.
      if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleInsuranceCompanies))
        return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess")));

      // Starts from records not marked deleted; the optional filters below narrow this same query
      // before paging.
      var query = _transportVehicleService.GetTransportVehicleInsuranceCompanies(x => x.IsDeleted == false);

      // Case-insensitive substring match. Only the search term is trimmed, so "  acme " matches a
      // stored name "ACME Ltd".
      if (!string.IsNullOrWhiteSpace(model.SearchInsuranceCompanyName))
        query = query.Where(x => x.InsuranceCompanyName.ToLower().Contains(model.SearchInsuranceCompanyName.Trim().ToLower()));
      // The range is inclusive at the start and exclusive at the end. A From of midnight on day D
      // and a To of midnight on day D+1 keep exactly the records added during day D.
      if (model.SearchDateFrom.HasValue)
        query = query.Where(x => x.RecordAddedDate >= model.SearchDateFrom);
      if (model.SearchDateTo.HasValue)
        query = query.Where(x => x.RecordAddedDate < model.SearchDateTo);

      // The grid's page number starts at 1 and the service takes a zero-based page index, so grid
      // page 3 becomes index 2.
      var transportVehicleInsuranceCompanies = _transportVehicleService.GetAllTransportVehicleInsuranceCompanies(query, command.Page - 1, command.PageSize);

      // Ordering and numbering happen after paging, so OrderNumber counts from 1 within the
      // returned page only. With a page size of 10, page 2 still shows rows 1 to 10, not 11 to 20.
      var _index = 0;
      var gridModel = new GridModel<TransportVehicleInsuranceCompanyModel>
      {
        Data = transportVehicleInsuranceCompanies.OrderBy(x => x.Id).Select(x => { var itemModel = x.ToModel(); itemModel.OrderNumber = ++_index; return itemModel; }),
        Total = transportVehicleInsuranceCompanies.TotalCount
      };

      return Json(gridModel);
    }

    /// <summary>
    /// Deletes one insurance company by id and answers with the grid data for the same paging and
    /// filters, so the grid can redraw in place.
    /// </summary>
    [HttpPost]
    [GridAction(EnableCustomBinding = true)]
    public ActionResult InsuranceCompanyDelete(GridCommand command, int id, TransportVehicleInsuranceCompanyListModel listModel)
    {
      if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleInsuranceCompanies))
        return AccessDeniedView();

      var transportVehicleInsuranceCompany = _transportVehicleService.GetTransportVehicleInsuranceCompanyById(id);

      // An unknown id is not treated as a failure of the request. The user gets an error
      // notification and the unchanged grid data.
      if (transportVehicleInsuranceCompany == null)
      {
        ErrorNotification(_localizationService.GetResource("Web.TransportVehicleInsuranceCompany.IdNotFound"), true);
        return InsuranceCompanyDataList(command, listModel);
      }

      // Built before the delete so that the activity log keeps the id and name of the removed
      // record.
      var oldRecord = $"id = {transportVehicleInsuranceCompany.Id} - InsuranceCompanyName = {transportVehicleInsuranceCompany.InsuranceCompanyName} ";

      // The second argument is passed through to the service unchanged.
      _transportVehicleService.DeleteTransportVehicleInsuranceCompany(transportVehicleInsuranceCompany, false);

      _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleInsuranceCompanyDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleInsuranceCompany.Delete"), oldRecord);

      SuccessNotification(_localizationService.GetResource("Web.TransportVehicleInsuranceCompany.Delete.Success"), true);

      return InsuranceCompanyDataList(command, listModel);
    }


    /// <summary>
    /// Opens the create form with an empty model.
    /// </summary>
    public ActionResult CreateInsuranceCompany()
    {
      if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleInsuranceCompanies))
        return AccessDeniedView();

      var model = new TransportVehicleInsuranceCompanyModel();

      return View(model);
    }

    /// <summary>
    /// continueNew is bound by the attribute from the submitted button. It decides whether a
    /// successful save goes to a fresh create form or back to the list.
    /// </summary>
    [HttpPost, ParameterBasedOnFormName("save-new", "continueNew"), FormValueRequired("save", "save-new"), ValidateInput(false)]
    public ActionResult CreateInsuranceCompany(TransportVehicleInsuranceCompanyModel model, FormCollection form, bool continueNew)
    {
      if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleInsuranceCompanies))
        return AccessDeniedView();

      // A duplicate means the same name ignoring case and the same IsActive value. The same name
      // with the other IsActive value is accepted. This query has no IsDeleted condition, so
      // deleted records also count as duplicates.
      var targetTransportVehicleInsuranceCompany = _transportVehicleService.GetTransportVehicleInsuranceCompanies(a => a.InsuranceCompanyName.ToUpper() == model.InsuranceCompanyName.ToUpper() && a.IsActive == model.IsActive).FirstOrDefault();
      if (targetTransportVehicleInsuranceCompany != null)
        ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleInsuranceCompany.Fields.Data.Exists"));

      if (ModelState.IsValid)
      {
        // A new entity is built from the model. The adding user and the time are set here, not
        // taken from the form.
        targetTransportVehicleInsuranceCompany = model.ToEntity();
        targetTransportVehicleInsuranceCompany.AddedByUserId = _workContext.CurrentUser.Id;
        targetTransportVehicleInsuranceCompany.RecordAddedDate = DateTime.Now;

        _transportVehicleService.InsertTransportVehicleInsuranceCompany(targetTransportVehicleInsuranceCompany);

        _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleInsuranceCompanyInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleInsuranceCompany.Insert"));

        SuccessNotification(_localizationService.GetResource("Web.TransportVehicleInsuranceCompany.Insert"), true);
        return RedirectToAction(continueNew ? "CreateInsuranceCompany" : "InsuranceCompanyList");
      }

      // Reached when the duplicate check or model binding added errors; the form is shown again
      // with the user's input.
      return View(model);
    }

    public ActionResult EditInsuranceCompany(int id)
    {
      if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleInsuranceCompanies))
        return AccessDeniedView();

      var targetTransportVehicleInsuranceCompany = _transportVehicleService.GetTransportVehicleInsuranceCompanyById(id);
      // Missing or soft-deleted records cannot be edited and send the user back to the list
      // without a message.
      if (targetTransportVehicleInsuranceCompany == null || targetTransportVehicleInsuranceCompany.IsDeleted)
        return RedirectToAction("InsuranceCompanyList");

      var model = targetTransportVehicleInsuranceCompany.ToModel();

      return View(model);
    }

    [HttpPost, ParameterBasedOnFormName("save-new", "continueNew"), FormValueRequired("save", "save-new"), ValidateInput(false)]
    public ActionResult EditInsuranceCompany(TransportVehicleInsuranceCompanyModel model, FormCollection form, bool continueNew)
    {
      if (!_permissionService.Authorize(StandardPermissionProvider.TransportVehicleInsuranceCompanies))
        return AccessDeniedView();

      var targetTransportVehicleInsuranceCompany = _transportVehicleService.GetTransportVehicleInsuranceCompanyById(model.Id);
      // The record is looked up again on post, so one deleted since the form was opened is not
      // updated.
      if (targetTransportVehicleInsuranceCompany == null || targetTransportVehicleInsuranceCompany.IsDeleted)
        return RedirectToAction("InsuranceCompanyList");

      // Same duplicate rule as on create, except that the record being edited is excluded by its
      // id, so saving it unchanged passes.
      if (_transportVehicleService.GetTransportVehicleInsuranceCompanies(a => a.Id != model.Id && a.InsuranceCompanyName.ToUpper() == model.InsuranceCompanyName.ToUpper() && a.IsActive == model.IsActive).FirstOrDefault() != null)
        ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleInsuranceCompany.Fields.Data.Exists"));
      if (ModelState.IsValid)
      {
        // The model is mapped onto the loaded entity rather than a new one, so the update applies
        // to the existing record.
        targetTransportVehicleInsuranceCompany = model.ToEntity(targetTransportVehicleInsuranceCompany);
        targetTransportVehicleInsuranceCompany.RecordUpdatedByUserId = _workContext.CurrentUser.Id;
        targetTransportVehicleInsuranceCompany.RecordUpdateDate = DateTime.Now;

        _transportVehicleService.UpdateTransportVehicleInsuranceCompany(targetTransportVehicleInsuranceCompany);

        // The update is logged with the record id, while delete logs a name snapshot and insert
        // logs no detail.
        _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleInsuranceCompanyUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleInsuranceCompany.Update"), model.Id);

        SuccessNotification(_localizationService.GetResource("Web.TransportVehicleInsuranceCompany.Update"), true);
        return RedirectToAction(continueNew ? "CreateInsuranceCompany" : "InsuranceCompanyList");
      }

      return View(model);
    }

    #endregion

    #region Ownership Types

    /// <summary>
    /// Opens the ownership list page with an empty search model; the grid fetches its rows from
    /// VehicleOwnershipStatusDataList.
    /// </summary>
    public ActionResult VehicleOwnershipList()
    {
      if (!_permissionService.Authorize(StandardPermissionProvider.VehicleOwnershipStatuses))
        return AccessDeniedView();

      var model = new VehicleOwnershipStatusesListModel();

      return View(model);
    }

    [HttpPost]
    [GridAction(EnableCustomBinding = true)]
    public ActionResult VehicleOwnershipStatusDataList(GridCommand command, VehicleOwnershipStatusesListModel model)
    {
      if (!_permissionService.Authorize(StandardPermissionProvider.VehicleOwnershipStatuses))
        return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess")));

      // The search text, a false flag and the zero-based page index (grid page minus 1) go to the
      // service, which returns one page and its TotalCount.
      var vehicleOwnershipList = _vehicleOwnershipService.GetVehicleOwnerships(model.SearchVehicleOwnershipType, false, command.Page - 1, command.PageSize);

      var _index = 0;
      // Rows are sorted newest id first within the page and numbered from 1 per page, as in the
      // insurance grid.
      var gridModel = new GridModel<VehicleOwnershipStatusesModel>
      {
        Data = vehicleOwnershipList.OrderByDescending(x => x.Id).Select(x => { var itemModel = x.ToModel(); itemModel.OrderNumber = ++_index; return itemModel; }),
        Total = vehicleOwnershipList.TotalCount
      };

      return Json(gridModel);
    }

    [HttpPost]
    [GridAction(EnableCustomBinding = true)]
    public ActionResult VehicleOwnershipStatusDelete(GridCommand command, int id, VehicleOwnershipStatusesListModel listModel)
    {
      if (!_permissionService.Authorize(StandardPermissionProvider.VehicleOwnershipStatuses))
        return AccessDeniedView();

      var vehicleOwnershipRecord = _vehicleOwnershipService.GetVehicleOwnershipById(id);

      // An unknown id produces an error notification and unchanged grid data instead of an error
      // page.
      if (vehicleOwnershipRecord == null)
      {
        ErrorNotification(_localizationService.GetResource("Web.VehicleOwnership.IdNotFound"), true);
        return VehicleOwnershipStatusDataList(command, listModel);
      }

      // Captured before deletion so the log keeps the removed ownership type.
      var oldRecord = $"id = {vehicleOwnershipRecord.Id} - VehicleOwnership = {vehicleOwnershipRecord.VehicleOwnershipType} ";

      _vehicleOwnershipService.DeleteVehicleOwnershipService(vehicleOwnershipRecord, false);

      _userActivityService.InsertActivity(SystemActivityLogTypes.VehicleOwnershipStatusDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.VehicleOwnershipStatus.Delete"), oldRecord);

      SuccessNotification(_localizationService.GetResource("Web.VehicleOwnershipStatus.Delete.Success"), true);

      return VehicleOwnershipStatusDataList(command, listModel);
    }


    public ActionResult CreateVehicleOwnershipStatus()
    {
      if (!_permissionService.Authorize(StandardPermissionProvider.VehicleOwnershipStatuses))
        return AccessDeniedView();

      var model = new VehicleOwnershipStatusesModel();

      return View(model);
    }

    [HttpPost, ParameterBasedOnFormName("save-new", "continueNew"), FormValueRequired("save", "save-new"), ValidateInput(false)]
    public ActionResult CreateVehicleOwnershipStatus(VehicleOwnershipStatusesModel model, FormCollection form, bool continueNew)
    {
      if (!_permissionService.Authorize(StandardPermissionProvider.VehicleOwnershipStatuses))
        return AccessDeniedView();

      // A duplicate means the same type text ignoring case, the same IsIncludedMonthlyPayment
      // value and the same IsDeleted value as the posted model. Records that differ in either flag
      // are accepted.
      var vehicleOwnershipRecord = _vehicleOwnershipService.GetVehicleOwnershipStatuses(a => a.VehicleOwnershipType.ToUpper() == model.VehicleOwnershipType.ToUpper() && a.IsIncludedMonthlyPayment == model.IsIncludedMonthlyPayment && a.IsDeleted == model.IsDeleted).FirstOrDefault();
      if (vehicleOwnershipRecord != null)
        ModelState.AddModelError("", _localizationService.GetResource("Web.VehicleOwnership.Fields.Data.Exists"));

      if (ModelState.IsValid)
      {
        // The creator and creation time are stamped here. They use CreatedByUserId and CreatedOn,
        // not the field names of the insurance entity.
        vehicleOwnershipRecord = model.ToEntity();
        vehicleOwnershipRecord.CreatedByUserId = _workContext.CurrentUser.Id;
        vehicleOwnershipRecord.CreatedOn = DateTime.Now;

        _vehicleOwnershipService.InsertVehicleOwnershipService(vehicleOwnershipRecord);

        _userActivityService.InsertActivity(SystemActivityLogTypes.VehicleOwnershipStatusInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.VehicleOwnershipStatus.Insert"));

        SuccessNotification(_localizationService.GetResource("Web.VehicleOwnershipStatus.Insert"), true);
        return RedirectToAction(continueNew ? "CreateVehicleOwnershipStatus" : "VehicleOwnershipList");
      }

      return View(model);
    }

    public ActionResult EditVehicleOwnershipStatus(int id)
    {
      if (!_permissionService.Authorize(StandardPermissionProvider.VehicleOwnershipStatuses))
        return AccessDeniedView();

      var vehicleOwnershipRecord = _vehicleOwnershipService.GetVehicleOwnershipById(id);
      // Deleted or missing ownership records redirect to the list, matching the insurance edit
      // screen.
      if (vehicleOwnershipRecord == null || vehicleOwnershipRecord.IsDeleted)
        return RedirectToAction("VehicleOwnershipList");

      var model = vehicleOwnershipRecord.ToModel();

      return View(model);
    }

    [HttpPost, ParameterBasedOnFormName("save-new", "continueNew"), FormValueRequired("save", "save-new"), ValidateInput(false)]
    public ActionResult EditVehicleOwnershipStatus(VehicleOwnershipStatusesModel model, FormCollection form, bool continueNew)
    {
      if (!_permissionService.Authorize(StandardPermissionProvider.VehicleOwnershipStatuses))
        return AccessDeniedView();

      // Re-read on post so that a record deleted in the meantime is not updated.
      var vehicleOwnershipRecord = _vehicleOwnershipService.GetVehicleOwnershipById(model.Id);
      if (vehicleOwnershipRecord == null || vehicleOwnershipRecord.IsDeleted)
        return RedirectToAction("VehicleOwnershipList");

      // This is the create-time duplicate rule with the edited record excluded by id.
      if (_vehicleOwnershipService.GetVehicleOwnershipStatuses(a => a.Id != model.Id && a.VehicleOwnershipType.ToUpper() == model.VehicleOwnershipType.ToUpper() && a.IsIncludedMonthlyPayment == model.IsIncludedMonthlyPayment && a.IsDeleted == model.IsDeleted).FirstOrDefault() != null)
        ModelState.AddModelError("", _localizationService.GetResource("Web.VehicleOwnership.Fields.Data.Exists"));

      if (ModelState.IsValid)
      {
        // The model is mapped onto the loaded record, and the editing user and time are stamped
        // before the update call.
        vehicleOwnershipRecord = model.ToEntity(vehicleOwnershipRecord);
        vehicleOwnershipRecord.LastUpdatedByUserId = _workContext.CurrentUser.Id;
        vehicleOwnershipRecord.UpdatedOn = DateTime.Now;

        _vehicleOwnershipService.UpdateVehicleOwnershipService(vehicleOwnershipRecord);

        _userActivityService.InsertActivity(SystemActivityLogTypes.VehicleOwnershipStatusUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.VehicleOwnership.Update"), model.Id);

        SuccessNotification(_localizationService.GetResource("Web.VehicleOwnership.Update"), true);
        return RedirectToAction(continueNew ? "CreateVehicleOwnershipStatus" : "VehicleOwnershipList");
      }

      return View(model);
    }

    #endregion
  }
}
