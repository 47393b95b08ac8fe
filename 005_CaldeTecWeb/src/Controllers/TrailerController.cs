/*
 * Manages trailer records behind the ManageTrailers permission. The list page is prepared by the
 * model factory, and its grid posts paging and filter values to TrailerList. The Excel export
 * reuses the same filters but fetches every row. Create and Edit map the model to the entity,
 * stamp the current user id, save, write an activity log entry and show a notification. The JSON
 * actions cover deletion, a dropdown of all trailers, details of one trailer and the trailers
 * linked to a transport vehicle.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Security;
using CaldeTec.Services.Vehicles;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Trailers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class TrailerController : BaseSystemController
    {
        #region Fields

        private readonly ITrailerService _trailerService;
        private readonly ITrailerModelFactory _trailerModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IWorkContext _workContext;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly IExportManager _exportManager;

        #endregion

        #region Ctor

        public TrailerController(ITrailerService trailerService,
            ITrailerModelFactory trailerModelFactory,
            IPermissionService permissionService,
            IWorkContext workContext,
            IUserActivityService userActivityService,
            ILocalizationService localizationService,
            ITransportVehicleService transportVehicleService,
            IExportManager exportManager)
        {
            this._trailerService = trailerService;
            this._trailerModelFactory = trailerModelFactory;
            this._permissionService = permissionService;
            this._workContext = workContext;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._transportVehicleService = transportVehicleService;
            this._exportManager = exportManager;
        }

        #endregion

        #region Methods

        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            // Page actions answer a failed permission check with the access-denied view. The grid
            // callbacks throw instead, because they return JSON.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailers))
                return AccessDeniedView();

            var model = new TrailerListModel();
            _trailerModelFactory.PrepareTrailerListModel(model);

            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TrailerList(GridCommand command, TrailerListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailers))
                throw new UnauthorizedAccessException("ManageTrailers");

            // The grid's page number starts at 1 and the service's page index at 0. For example,
            // grid page 3 with size 20 becomes index 2 and size 20. The fixed arguments true,
            // false and null are the same in every GetTrailers call in this controller.
            var trailers = _trailerService.GetTrailers(model.SearchPlateNumber, model.SearchOwnerCompanyId, model.SearchBrandId,
                true, false, null, model.SearchTrailerTypeId, model.SearchTransportDestinationId, model.SearchVehicleOwnershipId,
                command.Page - 1, command.PageSize);

            // Total is the count of all matching trailers, not just this page, so the grid can
            // show the correct number of pages.
            var gridModel = new GridModel<TrailerModel>
            {
                Data = trailers.Select(x => x.ToModel<Trailer, TrailerModel>()),
                Total = trailers.TotalCount
            };

            return Json(gridModel);
        }

        /// <summary>
        /// This handles POSTs to List only when the form carries the exportexcel-all button. A
        /// plain List POST is not matched here.
        /// </summary>
        [HttpPost]
        [ActionName("List")]
        [FormValueRequired("exportexcel-all")]
        public ActionResult ExportExcelAll(TrailerListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailers))
                return AccessDeniedView();

            // Page index 0 with size int.MaxValue fetches every trailer matching the current
            // filters in one page.
            var trailers = _trailerService.GetTrailers(model.SearchPlateNumber, model.SearchOwnerCompanyId, model.SearchBrandId,
                true, false, null, model.SearchTrailerTypeId, model.SearchTransportDestinationId, model.SearchVehicleOwnershipId,
                0, int.MaxValue);

            // Any export failure is reported as an error notification and the user is sent back to
            // the list, instead of receiving a broken file.
            try
            {
                var bytes = _exportManager.ExportTrailersToXlsx(trailers);

                return File(bytes, MimeTypeMap.GetMimeType(".xlsx"), "Trailers.xlsx");
            }
            catch (Exception exc)
            {
                ErrorNotification(exc, true);
                return RedirectToAction("List");
            }
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TrailerDelete(GridCommand command, int id, TrailerListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailers))
                throw new UnauthorizedAccessException("ManageTrailers");

            var trailer = _trailerService.GetTrailerById(id);
            // An unknown id throws, and the grid reports the exception as its error.
            if (trailer == null)
                throw new ArgumentException(_localizationService.GetResource("Web.Trailers.IdNotFound"));

            // The plate number is read before deletion so the activity log can still name the
            // trailer afterwards.
            var plateNumber = trailer.PlateNumber;

            _trailerService.DeleteTrailer(trailer, false);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TrailerDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.Trailer.Delete"), plateNumber);

            SuccessNotification(_localizationService.GetResource("Web.Trailer.Delete.Success"));

            // Returns the refreshed grid page using the same paging and filters, so the deleted
            // row disappears without a reload.
            return TrailerList(command, listModel);
        }

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailers))
                return AccessDeniedView();

            var model = new TrailerModel();
            // The factory fills in whatever the create view needs beyond the empty model.
            _trailerModelFactory.PrepareTrailerModel(model);

            return View(model);
        }

        /// <summary>
        /// FormValueRequired routes both the save and save-new buttons here. saveNew is true only
        /// when save-new was pressed.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save", "save-new")]
        [ParameterBasedOnFormName("save-new", "saveNew")]
        public ActionResult Create(TrailerModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailers))
                return AccessDeniedView();

            if (ModelState.IsValid)
            {
                var trailer = model.ToEntity<TrailerModel, Trailer>();

                // The creator is recorded from the current user and is never taken from posted
                // form data.
                trailer.CreatedByUserId = _workContext.CurrentUser.Id;

                _trailerService.InsertTrailer(trailer);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TrailerInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.Trailer.Insert"), trailer.PlateNumber);

                SuccessNotification(_localizationService.GetResource("Web.Trailer.Insert.Success"));

                // save-new returns a blank create form for the next entry. Plain save returns to
                // the list.
                return RedirectToAction(saveNew ? "Create" : "List");
            }

            // Invalid input is re-prepared and redisplayed, so the validation messages show and
            // the factory-filled parts are rebuilt.
            _trailerModelFactory.PrepareTrailerModel(model);

            return View(model);
        }

        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailers))
                return AccessDeniedView();

            // The loaded trailer is held in a variable named topic. A missing id shows an error
            // notification and returns to the list.
            var topic = _trailerService.GetTrailerById(id);
            if (topic == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Trailers.IdNotFound"));
                return RedirectToAction("List");
            }

            var model = topic.ToModel<Trailer, TrailerModel>();

            _trailerModelFactory.PrepareTrailerModel(model);

            return View(model);
        }

        /// <summary>
        /// Loads the trailer the same way as Detail. Only the view differs.
        /// </summary>
        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailers))
                return AccessDeniedView();

            var trailer = _trailerService.GetTrailerById(id);
            if (trailer == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Trailers.IdNotFound"));
                return RedirectToAction("List");
            }

            var model = trailer.ToModel<Trailer, TrailerModel>();

            _trailerModelFactory.PrepareTrailerModel(model);

            return View(model);
        }

        [HttpPost]
        [FormValueRequired("save", "save-new")]
        [ParameterBasedOnFormName("save-new", "saveNew")]
        public ActionResult Edit(TrailerModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTrailers))
                return AccessDeniedView();

            // The existing entity is loaded first, so a stale or forged id is rejected before
            // validation.
            var trailer = _trailerService.GetTrailerById(model.Id);
            if (trailer == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.Trailers.IdNotFound"));
                return RedirectToAction("List");
            }

            if (ModelState.IsValid)
            {
                // Mapping onto the loaded instance updates that tracked trailer rather than
                // creating a new one.
                trailer = model.ToEntity<TrailerModel, Trailer>(trailer);

                // Only LastUpdatedByUserId is stamped here. The creator id is left as stored.
                trailer.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                _trailerService.UpdateTrailer(trailer);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TrailerUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.Trailer.Update"),
                    trailer.Id, trailer.PlateNumber);

                SuccessNotification(_localizationService.GetResource("Web.Trailer.Update.Success"));

                return RedirectToAction(saveNew ? "Create" : "List");
            }

            _trailerModelFactory.PrepareTrailerModel(model);

            return View(model);
        }

        [HttpPost]
        public JsonResult DeleteItem(int id)
        {
            var result = false;
            // The error starts as the no-access message formatted with the permission's system
            // name. It is replaced or cleared only when authorization passes, so an unauthorized
            // call returns Result false with this text.
            var error = $"{string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageTrailers.SystemName)}";

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTrailers))
            {
                var trailer = _trailerService.GetTrailerById(id);
                if (trailer != null)
                {
                    try
                    {
                        var plateNumber = trailer.PlateNumber;

                        // Any exception from the delete or from logging is caught below and its
                        // message returned, so the client always receives the same JSON shape.
                        _trailerService.DeleteTrailer(trailer, false);

                        //activity log
                        _userActivityService.InsertActivity(SystemActivityLogTypes.TrailerDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.Trailer.Delete"),
                            plateNumber);

                        result = true;
                        error = string.Empty;
                    }
                    catch (Exception exc)
                    {
                        result = false;
                        error = exc.Message;
                    }
                }
                else
                    error = _localizationService.GetResource("Web.Trailers.IdNotFound");
            }
            return Json(new
            {
                Result = result,
                Error = error
            });
        }

        public ActionResult AllTrailers(string label, int selectedId)
        {
            // Returns every trailer, unpaged and unfiltered, for a dropdown.
            var trailers = _trailerService.GetTrailers(null, null, null, true, false, null, null, null, null, 0, int.MaxValue);

            //ensure that a currently selected value is in the list, add it if it does not exist
            if (!string.IsNullOrWhiteSpace(label))
                trailers.Insert(0, new Trailer() { PlateNumber = label, Id = 0 });

            var result =
                trailers.Select(m =>
                    new
                    {
                        id = m.Id > 0 ? m.Id.ToString() : "",
                        name = $"{m.PlateNumber}{(m.OwnerCompany != null ? " (" + m.OwnerCompany.CompanyName + ")" : "")}",
                        selected = m.Id == selectedId
                    }).ToList();
            // AllowGet is required because MVC's JsonResult refuses GET requests by default, and
            // this action is not restricted to POST.
            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpPost]
        public JsonResult GetTrailerInfo(int trailerId)
        {
            var result = false;
            var error = string.Empty;
            // When the trailer is not found, Data is an empty TrailerModel rather than null, so
            // the client always receives an object.
            var model = new TrailerModel();

            var trailer = _trailerService.GetTrailerById(trailerId);
            if (trailer != null)
            {
                model = trailer.ToModel<Trailer, TrailerModel>();

                result = true;
            }
            else
                error = _localizationService.GetResource("Web.Trailers.IdNotFound");

            return Json(new
            {
                Result = result,
                Error = error,
                Data = model
            });
        }

        // get trailer list via transportVehicleId
        [HttpPost]
        public ActionResult GetTrailersByVehicleId(int transportVehicleId)
        {
            var result = false;
            // The error starts as the vehicle-not-found message and is cleared only when the
            // vehicle exists. A vehicle with no linked trailers returns Result true with an empty
            // list.
            var error = _localizationService.GetResource("Web.TransportVehicles.IdNotFound");
            var trailers = new List<SelectListItemModel>();

            var transportVehicle = _transportVehicleService.GetTransportVehicleById(transportVehicleId);
            if (transportVehicle != null)
            {
                // Each vehicle–trailer link becomes a select item, with the trailer's plate as
                // Text and its id as a string.
                trailers = transportVehicle.TransportVehicleTrailers.Select(x => new SelectListItemModel
                {
                    Text = x.Trailer.PlateNumber,
                    Id = x.Trailer.Id.ToString(),
                }).ToList();

                result = true;
                error = string.Empty;
            }

            return Json(new
            {
                Result = result,
                Error = error,
                TrailersList = trailers
            });
        }

        #endregion
    }
}
