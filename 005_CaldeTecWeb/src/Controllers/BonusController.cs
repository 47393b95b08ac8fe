/*
 * MVC controller for bonus records. It lists bonuses in a paged grid, creates a bonus together
 * with its first detail row, soft-deletes bonuses and bonus details, shows one bonus with its
 * details, and exports or imports an Excel template. Every action except Index first checks the
 * ManageBonus permission; InsertFromTemplate also lets system admins and operational users
 * through. Create validates its input in a fixed order, then inserts the Bonus, then a BonusDetail
 * that needs the new bonus Id, then writes an activity log entry. Deletes only set IsDeleted
 * flags. Grid actions return JSON, and BonusDelete reuses BonusDataList to send back the refreshed
 * grid.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Services.Directory;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Payments;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Payments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class BonusController : BaseSystemController
    {
        #region Fields
        private readonly IPermissionService _permissionService;
        private readonly IBonusModelFactory _bonusModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly IBonusService _bonusService;

        private readonly IWorkContext _workContext;
        private readonly IDocumentService _documentService;
        private readonly IImportManager _importManager;
        private readonly IUserActivityService _userActivityService;
        private readonly IUserMessageService _userMessageService;
        private readonly IBonusDetailService _bonusDetailService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ITransferTypeService _transferTypeService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;
        private readonly IExportManager _exportManager;
        private readonly IBonusAmountService _bonusAmountService;
        #endregion
        #region Ctor

        /// <summary>
        /// All sixteen services are injected and stored as they are; nothing here checks them for
        /// null.
        /// </summary>
        public BonusController(IPermissionService permissionService, IBonusModelFactory bonusModelFactory, ILocalizationService localizationService, IBonusService bonusService, IDocumentService documentService, IWorkContext workContext, IImportManager importManager, IUserActivityService userActivityService, IUserMessageService userMessageService, IBonusDetailService bonusDetailService, ITransportDestinationService transportDestinationService, ITransferTypeService transferTypeService, ITransportVehicleTypeService transportVehicleTypeService, IExportManager exportManager, IBonusAmountService bonusAmountService, ITransportVehicleCategoryService transportVehicleCategoryService)
        {
            _permissionService = permissionService;
            _bonusModelFactory = bonusModelFactory;
            _localizationService = localizationService;
            _bonusService = bonusService;
            _documentService = documentService;
            _workContext = workContext;
            _importManager = importManager;
            _userActivityService = userActivityService;
            _userMessageService = userMessageService;
            _bonusDetailService = bonusDetailService;
            _transportDestinationService = transportDestinationService;
            _transferTypeService = transferTypeService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _exportManager = exportManager;
            _bonusAmountService = bonusAmountService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
        }

        #endregion
        #region Methods
        /// <summary>
        /// Redirects only, so the permission check is done by List.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
            {
                return AccessDeniedView();
            }
            var model = new BonusListModel();
            // The deleted-status filter has two options with string values "false" (the first,
            // with the non-deleted label) and "true" (the label for all).
            model.AvailableBonusDeletedStatus = new List<SelectListItem>
            {
                new SelectListItem {Text = _localizationService.GetResource("Silinmemişler"), Value = "false" },
                new SelectListItem {Text = _localizationService.GetResource("Web.Common.All"), Value = "true" },

            };
            // The factory fills in the rest of the list model after the status options are set, so
            // it sees them already present.
            _bonusModelFactory.LoadBonusListModel(model);

            return View(model);
        }
        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
            {
                return AccessDeniedView();
            }
            var model = new BonusModel();
            // Passing null as the second argument is the same call every failed POST path repeats
            // before the form is shown again.
            _bonusModelFactory.PrepareBonusModel(model, null);
            return View(model);
        }
        /// <summary>
        /// The action runs only when the form posted a "save" or "save-new" button, and continueNew
        /// is bound from whether "save-new" was present. ValidateInput(false) turns off ASP.NET
        /// request validation for this post, so field values containing markup are not rejected.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(BonusModel model, FormCollection form, bool continueNew)
        {
            #region Checks
            // Checks run in order and the first failure returns the form, so the user sees one
            // error at a time, and each failure re-prepares the model before redisplay.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
            {
                return AccessDeniedView();
            }
            if(string.IsNullOrWhiteSpace(model.Name))
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.Bonus.Errors.BonusNamecannotBeNullOrEmpty"));
                _bonusModelFactory.PrepareBonusModel(model, null);
                return View(model);
            }
            // The loaded destination, transfer type and vehicle type are kept because their names
            // build the detail Description after the insert.
            var transportDestination= _transportDestinationService.GetTransportDestinationById(model.TransportDestinationId);
            if (transportDestination== null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportDestionations.Errors.TransportDestinationNotFound"));
                _bonusModelFactory.PrepareBonusModel(model, null);
                return View(model);
            }
            var transferType= _transferTypeService.GetTransferTypeById(model.TransferTypeId);
            if (transferType== null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransferTypes.Errors.TransportTypeNotFound"));
                _bonusModelFactory.PrepareBonusModel(model, null);
                return View(model);
            }
            var transportVehicleType= _transportVehicleTypeService.GetTransportVehicleTypeById(model.TransportVehicleTypeId);
            if (transportVehicleType == null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleType.Errors.TransportVehicleTypeNotFound"));
                _bonusModelFactory.PrepareBonusModel(model, null);
                return View(model);
            }
            // Start and end dates are required here rather than by model validation, so a missing
            // date gets its own localized message.
            if(model.StartDate==null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.Bonus.Errors.StartDate.NotFound"));
                _bonusModelFactory.PrepareBonusModel(model, null);
                return View(model);
            }
            if (model.EndDate==null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.Bonus.Errors.EndDate.NotFound"));
                _bonusModelFactory.PrepareBonusModel(model, null);
                return View(model);
            }
            // A duplicate is a non-deleted bonus with the same destination and exactly the same
            // start and end dates. Overlapping ranges pass: an existing 1–31 Jan bonus does not
            // block a new 1 Jan–28 Feb one. Transfer type and vehicle type are not compared, so
            // the same destination and dates are rejected even with a different transfer type.
            var searchBonus = _bonusService.Get(a => a.IsDeleted == false && a.TransportDestinationId == model.TransportDestinationId&&a.StartDate==model.StartDate&&a.EndDate==model.EndDate).ToList();
            if (searchBonus != null && searchBonus.Count > 0)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.Bonus.Errors.StartDateEndDate.Found"));
                _bonusModelFactory.PrepareBonusModel(model, null);
                return View(model);
            }
            // This catches binding and attribute validation errors, which are checked only after
            // all the custom checks have passed.
            if (!ModelState.IsValid)
            {
                _bonusModelFactory.PrepareBonusModel(model, null);
                return View(model);
            }
            #endregion
            try
            {
                // The bonus is inserted first because the detail below needs bonus.Id, which the
                // insert assigns.
                var bonus = model.ToEntity<BonusModel, Bonus>();
                bonus.CreatedUserId = _workContext.CurrentUser.Id;
                // Creation time is the server's local time from DateTime.Now, not UTC.
                bonus.CreatedOn = DateTime.Now;
                _bonusService.InsertBonus(bonus);

                var bonusDetail = new BonusDetail()
                {
                    BonusId=bonus.Id,
                    BonusTypeId=model.BonusTypeId,
                    TransferTypeId=model.TransferTypeId,
                    TransportVehicleTypeId=model.TransportVehicleTypeId,
                    TransportVehicleCategoryId= model.TransportVehicleCategoryId,
                    Description= transportDestination.DestinationName+", "+transferType.TransferTypeName+", "+ transportVehicleType.VehicleTypeDescription,
                    CreatedUserId= _workContext.CurrentUser.Id,
                    CreatedOn= DateTime.Now
                }
                ;
                _bonusDetailService.InsertBonusDetail(bonusDetail);
                // The entry is logged under the BonusAmountInsert keyword, with the bonus Id as
                // its reference.
                _userActivityService.InsertActivity(SystemActivityLogTypes.BonusAmountInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.BonusAmountInsert.Insert"), bonus.Id);

                SuccessNotification(_localizationService.GetResource("Web.Bonus.Insert"));
                // The user goes on to the BonusDetail controller's Edit page for the detail just
                // created, not to the bonus.
                return RedirectToAction("Edit", "BonusDetail", new {id= bonusDetail.Id });
            }
            catch (Exception)
            {
                // The exception itself is not shown or logged here; the user gets a generic
                // message and the filled form back.
                ErrorNotification(_localizationService.GetResource("Web.BonusAmount.Operations.Errors.InternalServerError"));
                _bonusModelFactory.PrepareBonusModel(model, null);
                return View(model);
            }

        }


        #region BonusData
        /// <summary>
        /// Telerik grid endpoint with custom binding. The controller does the paging, so the grid
        /// sends its page number and page size in the GridCommand.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult BonusDataList(GridCommand command, BonusListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
            {
                // Without permission this returns plain text with "ManageBonus" formatted into the
                // message, not a grid model.
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBonus"));
            }

            // The grid's page number starts at 1 and the service's page index at 0, so page 1 is
            // requested as index 0. The null and false arguments leave those service parameters
            // fixed for every grid request.
            var bonusList = _bonusService.GetBonusList(model.TransportDestinationId, model.NameForSearch,null,false,null,null,model.StartDateForCreatedDate,model.EndDateForCreatedDate, model.StartDateForValidity,model.EndtDateForValidity , model.SearchIsDeleted, command.Page - 1, command.PageSize);

            // Data is a page of entities mapped to models, and Total is the full match count that
            // the grid pager needs.
            var gridModel = new GridModel<BonusModel>
            {
                Data = bonusList.Select(x =>
                {
                    return x.ToModel<Bonus, BonusModel>();
                }),
                Total = bonusList.TotalCount
            };

            return Json(gridModel);
        }
        #endregion
        #region BonusDelete
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult BonusDelete(GridCommand command, int id, BonusListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBonus"));

            }
            // Warehouse and region managers are refused even when they hold ManageBonus.
            if (_workContext.CurrentUser.IsWarehouseManager(true) || _workContext.CurrentUser.IsRegionManager(true))
            {
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBonus"));

            }

            var bonus = _bonusService.GetBonusById(id);
            if (bonus == null)
            {
                return Content(_localizationService.GetResource("Web.Bonus.NotFound"));
            }
            // Only the bonus row is flagged. Its details and amounts keep their own flags here,
            // unlike DeleteBonusDetail, which also flags its amounts.
            bonus.IsDeleted = true;
            _bonusService.UpdateBonus(bonus);

            // Unlike Create, this log entry passes no entity Id.
            _userActivityService.InsertActivity(SystemActivityLogTypes.BonusDelete.SystemKeyword,
              _localizationService.GetResource("ActivityLog.Bonus.Delete"));

            SuccessNotification(_localizationService.GetResource("Web.Bonus.Delete"));
            // The grid is answered with the same paging and filters, so it reloads its current
            // page without the deleted row when deleted rows are filtered out.
            return BonusDataList(command, listModel);
        }
        #endregion
        #region BonusDetail
        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
            {

                return AccessDeniedView();
            }
            var bonus = _bonusService.GetBonusById(id);

            if (bonus == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Bonus.Errors.BonusNotFound"));
                return RedirectToAction("List");
            }

            // Each detail's amount collection is replaced with only its non-deleted amounts before
            // mapping, so the view never sees deleted amounts. Deleted details themselves are not
            // filtered.
            foreach(var bonusDetail in bonus.BonusDetails)
            {
                bonusDetail.BonusAmounts = bonusDetail.BonusAmounts.Where(x => x.IsDeleted == false).ToList();
            }

            var model = bonus.ToModel<Bonus, BonusModel>();
            // Only transfer types with a code below 130 are offered, e.g. 129 is listed and 130 is
            // not.
            model.AvailableTransferTypes = _transferTypeService.GetAllTransferTypes().Where(x => x.TransferTypeCode < 130).Select(w => new SelectListItem
            {
                Text = w.TransferTypeName,
                Value = w.Id.ToString(),
            }).ToList();
            return View(model);
        }
        #endregion
        #region Excel Export-Import

        /// <summary>
        /// ActionName "List" together with FormValueRequired means a POST of the List page form
        /// with the exportExcelTemplate button lands here instead of the list view.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("exportExcelTemplate")]
        public ActionResult ExportExcelAll()
        {

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
                return AccessDeniedView();

            try
            {
                var bytes = _exportManager.ExportBonusTemplatesToXlsx();

                // The xlsx bytes are sent as a download named BonusTemplates.xlsx; any failure
                // sends the user back to List with the error notified.
                return File(bytes, MimeTypeMap.GetMimeType(".xlsx"), "BonusTemplates.xlsx");
                
            }
            catch (Exception ex)
            {
                ErrorNotification(ex);
                return RedirectToAction("List");
            }

        }

        /// <summary>
        /// Always answers with JSON holding isSucess and info; the message starts as the no-access
        /// text and is replaced only when access is granted.
        /// </summary>
        [HttpPost]
        public ActionResult InsertFromTemplate(int documentId)
        {
            var isSucessImport = false;
            var message = String.Format(_localizationService.GetResource("Web.Common.NoAccess"), "");

            // Access is wider than in the other actions: ManageBonus, system admin or operational
            // users are each enough on their own.
            if (_permissionService.Authorize(StandardPermissionProvider.ManageBonus) || _workContext.CurrentUser.IsSystemAdmin(true) || _workContext.CurrentUser.IsOperational(true))
            {
                var document = _documentService.GetDocumentById(documentId);
                if (document != null)
                {
                    // The extension is compared exactly, so ".XLSX" is rejected with the
                    // wrong-extension message.
                    if (document.FileExtension == ".xlsx")
                    {

                        var fileName = document.FileName;


                        // The stored document must also exist on local disk; a database record
                        // without its file gives the file-not-found message.
                        string filePath = _documentService.GetDocumentLocalPath(document, fileName, null);
                        if (System.IO.File.Exists(filePath))
                        {
                            try
                            {
                                using (var fileStream = System.IO.File.OpenRead(filePath))
                                {
                                    // The importer's returned text becomes the reply, and success
                                    // is marked only after it returns without throwing; the using
                                    // block closes the stream in both cases.
                                    message = _importManager.ImportBonusFromXlsx(fileStream);

                                    isSucessImport = true;
                                }
                            }
                            catch (Exception exc)
                            {
                                // The messages of the exception and its inner exceptions go back
                                // to the caller as info, with isSucess still false.
                                message = exc.ToAllMessages();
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
            return Json(new { isSucess = isSucessImport, info = message });

        }


        #endregion
        #region DeleteBonusDetail
        [HttpPost]
        public JsonResult DeleteBonusDetail(int bonusdetailid)
        {
            var isDeleteSucess = false;
            var message = String.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageCustomerClearances.SystemName);
            // When permission is missing, the preset no-access message is returned and nothing is
            // loaded.
            if ((_permissionService.Authorize(StandardPermissionProvider.ManageBonus)))
            {
                message = "";
                var bonusDetail = _bonusDetailService.GetBonusDetailById(bonusdetailid);
                if (bonusDetail != null)
                {
                    //update bonusAmounts
                    foreach(var bonusAmount in bonusDetail.BonusAmounts.Where(a=>a.IsDeleted==false).ToList())
                    {
                        bonusAmount.IsDeleted = true;
                        bonusAmount.UpdatedOn = DateTime.Now;
                        bonusAmount.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                        _bonusAmountService.UpdateBonusAmount(bonusAmount);

                    }
                    //update bonusDetail
                    bonusDetail.IsDeleted = true;
                    // The detail is flagged only after all of its amounts, so the success message
                    // follows the whole cascade.
                    _bonusDetailService.UpdateBonusDetail(bonusDetail);
                    isDeleteSucess = true;
                    message = _localizationService.GetResource("Web.BonusDetail.Delete.Success");

                }
                else
                {
                    message = _localizationService.GetResource("Web.BonusDetail.Errors.BonusDetailNotFound");

                }
            }
            return Json(new { isSucess = isDeleteSucess, info = message });
        }
        #endregion
        #endregion
    }
}
