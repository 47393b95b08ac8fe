/*
 * Serves the admin screens for transport vehicle wage records: a paged grid, create and edit
 * forms, deletion from the grid or by AJAX, import from an uploaded xlsx document, and export of
 * the filtered list or a blank template. Every action except Index first checks the
 * ManageTransportVehicleWage permission. The wage service reads and writes records, and the model
 * factory prepares models before a view renders. After each insert, update or delete, a row goes
 * to the activity log. Three POST actions share the name List, and the form button that posted
 * decides which one runs.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Media;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.UETDS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Services.Security;
using CaldeTec.Services.Logging;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Localization;
using CaldeTec.Services.ExportImport;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Media;
using System.IO;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Services.Users;

namespace CaldeTec.Web.Controllers
{
    public class TransportVehicleWageController : BaseSystemController
    {
        private readonly ITransportVehicleWageModelFactory _transportVehicleWageModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly IUserMessageService _userMessageService;
        private readonly Core.Caching.ICacheManager _cacheManager;
        private readonly IDocumentService _documentService;
        private readonly IImportManager _importManager;
        private readonly ITransportVehicleWageService _transportVehicleWageService;
        private readonly IExportManager _exportManager;
        public TransportVehicleWageController(ITransportVehicleWageModelFactory transportVehicleWageModelFactory, IPermissionService permissionService,
            IUserActivityService userActivityService, ILocalizationService localizationService, IDocumentService documentService, IImportManager importManager, IWorkContext workContext, IUserMessageService userMessageService, Core.Caching.ICacheManager cacheManager,
            ITransportVehicleWageService transportVehicleWageService, IExportManager exportManager)
        {
            this._transportVehicleWageModelFactory = transportVehicleWageModelFactory;
            this._permissionService = permissionService;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._workContext = workContext;
            this._userMessageService = userMessageService;
            this._cacheManager = cacheManager;
            this._documentService = documentService;
            this._importManager = importManager;
            this._transportVehicleWageService = transportVehicleWageService;
            this._exportManager = exportManager;
        }



        /// <summary>
        /// No permission check here, because List performs it after the redirect.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        #region List

        /// <summary>
        /// Only the filter form is built here, and the factory prepares the model before the view
        /// renders; grid rows arrive later through TransportVehicleWageList.
        /// </summary>
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleWage))
                return AccessDeniedView();

            var model = new TransportVehicleWageListModel();
            _transportVehicleWageModelFactory.PrepareTransportVehicleWageListModel(model);

            return View(model);
        }


        /// <summary>
        /// EnableCustomBinding leaves paging to this action, which returns one page of rows as
        /// JSON.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleWageList(GridCommand command, TransportVehicleWageListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleWage))
                return AccessDeniedView();

            // The grid counts pages from 1 and the service from 0, so page 3 with size 20 becomes
            // pageIndex 2 (rows 41 to 60). The slot Create fills with the vehicle id is null here,
            // and the vehicle search goes through plateNumber instead.
            var wageRecords = _transportVehicleWageService.GetAllTransportVehicleWages(model.SearchTransportVehicleTypeId, model.SearchRegionId, model.SearchCategoryId, null, minWage: model.SearchWageMin, maxWage: model.SearchWageMax, pageIndex: command.Page - 1, pageSize: command.PageSize, plateNumber: model.SearchVehiclePlateNumber);
            // Data holds only the current page, while Total carries TotalCount, the full number of
            // matches, so the grid's pager can reach every page.
            var gridModel = new GridModel<TransportVehicleWageModel>
            {
                Data = wageRecords.Select(x => x.ToModel()),
                Total = wageRecords.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// Answers a grid delete by re-running TransportVehicleWageList with the same command and
        /// filters, so the grid rebinds to the refreshed page.
        /// </summary>
        [HttpPost]
        public ActionResult TransportVehicleWageDelete(GridCommand command, int id, TransportVehicleWageListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleWage))
                return AccessDeniedView();

            var entity = _transportVehicleWageService.GetTransportVehicleWageById(id);
            // A missing or already deleted record queues an error notification, but the current
            // page is still returned so the grid stays usable.
            if (entity == null || entity.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportVehicleWage.IdNotFound"));
                return TransportVehicleWageList(command,listModel);
            }

            // Read before the delete call so the log gets the amount from the record as it was
            // loaded.
            var tryRemoveValue = entity.Wage;
            _transportVehicleWageService.DeleteTransportWageInfo(entity);
            // The id and the wage go into the log as arguments after the localized resource text.
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTypeWageDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleWage.Delete"), id, tryRemoveValue);

            return TransportVehicleWageList(command,listModel);
        }

        #endregion

        #region Create / Edit

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleWage))
                return AccessDeniedView();

            var model = new TransportVehicleWageModel();
            // Null is passed because no stored entity exists yet for a new record.
            _transportVehicleWageModelFactory.PrepareTransportVehicleWageModel(model, null);

            return View(model);
        }

        /// <summary>
        /// FormValueRequired lets this action run only when the "save" or "save-new" button posted,
        /// and ParameterBasedOnFormName sets continueNew to true when "save-new" did.
        /// ValidateInput(false) turns off ASP.NET request validation for this post.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew"), FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(TransportVehicleWageModel model, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleWage))
                return AccessDeniedView();

            // Loads every record that shares the type, region, category and vehicle. The ?. guard
            // leaves the list null if the service returns null, and the check below then skips.
            var existsVehicleWages = _transportVehicleWageService.GetAllTransportVehicleWages(model.TransportVehicleTypeId, model.RegionId,model.TransportVehicleCategoryId,model.TransportVehicleId)?.ToList();
            // An effective date that was not posted matches no record; the validator reports it.
            // This check runs before ModelState.IsValid is tested.
            if (existsVehicleWages != null && existsVehicleWages.Any(a => a.EffectiveDate.ToShortDateString() == model.EffectiveDate?.ToShortDateString()))
            {
                // On a clash the method returns here, and the model is prepared again so the view
                // can be redisplayed as on GET.
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleWage.TypeAndRegion.Exists"));
                _transportVehicleWageModelFactory.PrepareTransportVehicleWageModel(model, null);
                return View(model);
            }

            if (ModelState.IsValid)
            {
                var transportVehicleType = model.ToEntity();
                // The author is taken from the signed-in user after mapping, not from the posted
                // form.
                transportVehicleType.AddedByUserId = _workContext.CurrentUser.Id;
                _transportVehicleWageService.InsertTransportWageInfo(transportVehicleType);
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTypeWageInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleWage.Insert"), transportVehicleType.Id);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleWage.Insert"));
                // With continueNew the user lands on a blank Create form; otherwise on the list.
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            _transportVehicleWageModelFactory.PrepareTransportVehicleWageModel(model, null);

            return View(model);
        }

        /// <summary>
        /// A missing or deleted record sends the user back to the list without a message.
        /// </summary>
        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleWage))
                return AccessDeniedView();

            var transportVehicleWage = _transportVehicleWageService.GetTransportVehicleWageById(id);
            if (transportVehicleWage == null || transportVehicleWage.IsDeleted)
                return RedirectToAction("List");

            var model = transportVehicleWage.ToModel();
            // Unlike Create, the factory gets the stored entity along with the model.
            _transportVehicleWageModelFactory.PrepareTransportVehicleWageModel(model, transportVehicleWage);

            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew"), FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Edit(TransportVehicleWageModel model, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleWage))
                return AccessDeniedView();

            // Reloaded by the posted Id so a record deleted since the form opened cannot be saved.
            var transportVehicleWage = _transportVehicleWageService.GetTransportVehicleWageById(model.Id);
            if (transportVehicleWage == null || transportVehicleWage.IsDeleted)
                return RedirectToAction("List");

            // On edit, another record with the same type, region, category and vehicle is a clash
            // only when it also has the same effective date, as in Create. Id != model.Id keeps the
            // record from clashing with itself.
            var wgVehicle = _transportVehicleWageService.GetAllTransportVehicleWages(model.TransportVehicleTypeId, model.RegionId,model.TransportVehicleCategoryId,model.TransportVehicleId)?.FirstOrDefault(x => x.Id != model.Id && x.EffectiveDate.ToShortDateString() == model.EffectiveDate?.ToShortDateString());
            // Unlike Create, the method does not return here; the error makes ModelState invalid
            // so the form is redisplayed below.
            if (wgVehicle != null)
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportVehicleWage.Fields.Data.Exists"));

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity instead of building a new one.
                transportVehicleWage = model.ToEntity(transportVehicleWage);
                transportVehicleWage.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _transportVehicleWageService.UpdateTransportWageInfo(transportVehicleWage);
                // This entry logs the region id and the wage rather than the record id.
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTypeWageUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleWage.Update"), transportVehicleWage.RegionId,transportVehicleWage.Wage);

                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleWage.Update"));
               return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            _transportVehicleWageModelFactory.PrepareTransportVehicleWageModel(model, null);
            return View(model);
        }

        /// <summary>
        /// AJAX delete that always answers with JSON {Success, Message}, even when access is
        /// denied, so the caller reads the outcome from Success.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            var success = false;
            // Stays as the answer only when the permission check fails.
            var message = _localizationService.GetResource("web.common.no.access");
            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleWage))
            {
                var vehicleWage = _transportVehicleWageService.GetTransportVehicleWageById(id);
                if (vehicleWage != null && !vehicleWage.IsDeleted)
                {
                    try
                    {
                        var tryRemoveValue = vehicleWage.Wage;
                        _transportVehicleWageService.DeleteTransportWageInfo(vehicleWage);
                        // Success is set only after the delete returns. The activity log runs
                        // later inside the same try, so an exception there reports Success false
                        // even though the delete already ran.
                        success = true;
                        message = "";
                        _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTypeWageDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleWage.Delete"), id, tryRemoveValue);

                    }
                    catch (System.Exception ex)
                    {
                        success = false;
                        message = ex.Message;
                    }
                }
                else
                {
                    message = "No transport vehicle wage record found!";
                }
            }

            return Json(new
            {
                Success = success,
                Message = message
            });
        }


        /// <summary>
        /// Imports wages from a document uploaded earlier, given by its id. Each failed check
        /// (document missing, extension, file not on disk, import error) replaces the message, and
        /// Success becomes true only after the import and the user message both finish.
        /// </summary>
        [HttpPost]
        public ActionResult InsertFromTemplate(int documentId)
        {
            bool success = false;
            // Fills the localized no-access text with the permission's system name; it is kept
            // only if authorization fails.
            string message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageTransportVehicleWage.SystemName);
            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleWage))
            {
                var document = _documentService.GetDocumentById(documentId);
                if (document != null)
                {
                    // Ordinal comparison, so an extension stored as ".XLSX" is rejected.
                    if (document.FileExtension == ".xlsx")
                    {

                        string localFilePath = _documentService.GetDocumentLocalPath(document, document.FileName);
                        if (System.IO.File.Exists(localFilePath))
                        {
                            try
                            {
                                using (Stream stream = System.IO.File.OpenRead(localFilePath))
                                {
                                    // The text the import returns becomes both the JSON message
                                    // and the body of the user message.
                                    message = _importManager.ImportTransportVehicleWageFromXlsx(stream);
                                    // Sent from the current user to the current user, with a
                                    // subject formatted around the current local time.
                                    _userMessageService.SendMessage(string.Format(_localizationService.GetResource("web.vehicle.salary.information.upload.log.dated"), DateTime.Now), message, _workContext.CurrentUser.Id, new[] { _workContext.CurrentUser.Id });
                                    success = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                message = ex.ToAllMessages();
                            }
                        }
                        else
                            message = _localizationService.GetResource("Web.Documents.FileNotFound");
                    }
                    else
                        message = _localizationService.GetResource("Web.Documents.FileExtension.NotCorrect");
                }
                else
                    message = _localizationService.GetResource("Web.Documents.NotFound");

            }

            return Json(new
            {
                Success = success,
                Message = message
            });
        }

        /// <summary>
        /// Runs when the List form is posted with the "exportexcel-all" button. It uses the same
        /// filters as the grid but no page arguments, so every matching row is exported.
        /// </summary>
        [HttpPost]
        [ActionName("List")]
        [FormValueRequired("exportexcel-all")]
        [ValidateInput(false)]
        public ActionResult ExportExcelAll(TransportVehicleWageListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleWage))
                return AccessDeniedView();

            var wgList = _transportVehicleWageService.GetAllTransportVehicleWages(model.SearchTransportVehicleTypeId, model.SearchRegionId, model.SearchCategoryId, null, minWage: model.SearchWageMin, maxWage: model.SearchWageMax, plateNumber: model.SearchVehiclePlateNumber).ToList();
            try
            {
                byte[] bytes = _exportManager.ExportTransportVehicleWagesToXlsx(wgList);
                return File(bytes, MimeTypeMap.GetMimeType(".xlsx"), _localizationService.GetResource("web.transportvehiclewage") + " " + DateTime.Now.ToShortDateString() + ".xlsx");
            }
            catch (Exception exc)
            {
                ErrorNotification(exc, true);
                return RedirectToAction("List");
            }
        }

        /// <summary>
        /// Shares the List action name and runs only when the "exportExcelTemplate" button posts
        /// the form: the blank template InsertFromTemplate imports.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("exportExcelTemplate")]
        public ActionResult ExportExcelTemplate()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleWage))
                return AccessDeniedView();

            // The file name is fixed, unlike the full export, which adds a localized name and the
            // current date.
            return File(_exportManager.ExportTransportVehicleWageTemplateToXlsx(), MimeTypeMap.GetMimeType(".xlsx"), "TransportVehicleWageTemplate.xlsx");
        }

        #endregion
    }
}
