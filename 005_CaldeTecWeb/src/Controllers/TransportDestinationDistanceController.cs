/*
 * Serves the admin pages for distances between a begin and an end transport destination for a
 * distance provider: a searchable grid, detail, create, edit, delete and an Excel export. Every
 * action first checks the ManageTransportDestinationDistances permission. Actions called by the
 * grid or by AJAX throw or return JSON on failure, while page actions return the access-denied
 * view or redirect. After a save, Create and Edit call AutoUpdateTransportDestinationDistances,
 * which shifts the validity periods of other records for the same destination pair so that they
 * meet the saved one, and logs each change. The grid and the export turn their search filters into
 * service arguments in the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportDestinations;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class TransportDestinationDistanceController:BaseSystemController
    {
        #region Fields

        private readonly ITransportDestinationDistanceService _transportDestinationDistanceService;
        private readonly ITransportDestinationDistanceFactory _transportDestinationDistanceFactory;
        private readonly IPermissionService _permissionService;
        private readonly IWorkContext _workContext;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ITransportDestinationDistanceProviderService _transportDestinationDistanceProviderService;
        private readonly IExportManager _exportManager;
        private readonly ILogger _logger;
        /// <summary>
        /// Only Create uses this helper: the mapped entity goes through GetProxiedEntity before
        /// insert, and the activity log then reads its navigation properties.
        /// </summary>
        private readonly GenericHelper<TransportDestinationDistance> _ghTransportDestinationDistance;

        #endregion

        #region Cnstructor

        /// <summary>
        /// All collaborators come in through the constructor and are only stored here; nothing is
        /// queried until an action runs.
        /// </summary>
        public TransportDestinationDistanceController(ITransportDestinationDistanceService transportDestinationDistanceService,
                                                      ITransportDestinationDistanceFactory transportDestinationDistanceFactory,
                                                      IPermissionService permissionService, IWorkContext workContext,
                                                      IUserActivityService userActivityService, ILocalizationService localizationService,
                                                      GenericHelper<TransportDestinationDistance> ghTransportDestinationDistance,
                                                      ITransportDestinationService transportDestinationService,
                                                      ITransportDestinationDistanceProviderService transportDestinationDistanceProviderService,
                                                      IExportManager exportManager,
                                                      ILogger logger)
        {
            _transportDestinationDistanceService = transportDestinationDistanceService;
            _transportDestinationDistanceFactory = transportDestinationDistanceFactory;
            _permissionService = permissionService;
            _workContext = workContext;
            _userActivityService = userActivityService;
            _localizationService = localizationService;
            _transportDestinationService = transportDestinationService;
            _transportDestinationDistanceProviderService = transportDestinationDistanceProviderService;
            _ghTransportDestinationDistance = ghTransportDestinationDistance;
            _exportManager = exportManager;
            _logger = logger;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends the bare controller URL to the grid page.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// The factory fills the search model for the page; the grid rows are loaded separately
        /// when the grid posts to TransportDestinationDistanceList.
        /// </summary>
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistances))
                return AccessDeniedView();

            var model = new TransportDestinationDistanceListModel();
            _transportDestinationDistanceFactory.PrepareTransportDestinationDistanceListModel(model);

            return View(model);
        }

        /// <summary>
        /// Grid data endpoint. It throws instead of returning a view because its caller expects
        /// JSON, not HTML.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationDistanceList(GridCommand command, TransportDestinationDistanceListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistances))
                throw new UnauthorizedAccessException("ManageTransportDestinationDistances");

            // Collects up to two ids so that a single query can check both filter destinations.
            IList<int> _transportDestinationIds = new List<int>();
            if (model.SearchBeginTransportDestinationId.HasValue)
                _transportDestinationIds.Add(model.SearchBeginTransportDestinationId.Value);
            if (model.SearchEndTransportDestinationId.HasValue)
                _transportDestinationIds.Add(model.SearchEndTransportDestinationId.Value);

            IList<TransportDestination> _transportDestinations = null;
            // With no destination filter there is no query, _transportDestinations stays null, and
            // both ids stay null, which means no destination filter.
            if (_transportDestinationIds.Count > 0)
            {
                // Deleted or unknown destinations are not returned, so their ids are dropped from
                // the filter. For example, begin 5 exists and end 9 is deleted: the search then
                // uses begin 5 and end null.
                _transportDestinations = _transportDestinationService.GetTransportDestinations(x => !x.IsDeleted && _transportDestinationIds.Contains(x.Id)).ToList();
            }

            int? _beginTransportDestinationId = null;
            int? _endTransportDestinationId = null;
            if (_transportDestinations != null)
            {
                TransportDestination _transportDestination = null;
                if (model.SearchBeginTransportDestinationId.HasValue)
                {
                    // Uses the posted id only if the lookup actually returned that destination.
                    _transportDestination = _transportDestinations.FirstOrDefault(x => x.Id == model.SearchBeginTransportDestinationId.Value);
                    if (_transportDestination != null)
                        _beginTransportDestinationId = _transportDestination.Id;
                }
                if (model.SearchEndTransportDestinationId.HasValue)
                {
                    // Resets the variable so that a begin match can't stand in for a missing end
                    // match.
                    _transportDestination = null;
                    _transportDestination = _transportDestinations.FirstOrDefault(x => x.Id == model.SearchEndTransportDestinationId.Value);
                    if (_transportDestination != null)
                        _endTransportDestinationId = _transportDestination.Id;
                }
            }

            int? _distanceProviderId = null;
            // A provider that is missing or inactive is ignored, leaving the search without a
            // provider filter instead of returning no rows.
            if (model.SearchDistanceProviderId.HasValue)
            {
                var _tdd = _transportDestinationDistanceProviderService.GetTransportDestinationDistanceProviderById(model.SearchDistanceProviderId.Value);
                if (_tdd != null && _tdd.IsActive)
                    _distanceProviderId = _tdd.Id;
            }

            // Grid pages are 1-based and the service's pageIndex is 0-based, so grid page 3 with
            // size 10 asks for pageIndex 2 with 10 rows.
            var _transportDestinationDistances = _transportDestinationDistanceService.GetTransportDestinationDistances(_beginTransportDestinationId, _endTransportDestinationId, _distanceProviderId, model.SearchDistanceAmountFrom, model.SearchDistanceAmountTo, pageIndex: command.Page - 1, pageSize: command.PageSize);
            // Total comes from the paged result's TotalCount, not from the rows on this page, so
            // the grid can show how many pages there are.
            var gridModel = new GridModel<TransportDestinationDistanceModel>
            {
                Data = _transportDestinationDistances.Select(x => x.ToModel<TransportDestinationDistanceModel>()),
                Total = _transportDestinationDistances.TotalCount
            };
            return Json(gridModel);
        }

        /// <summary>
        /// Deletes from the grid and then returns the refreshed grid data. A missing id throws
        /// ArgumentException with the localized not-found text.
        /// </summary>
        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationDistanceDelete(GridCommand command, int id, TransportDestinationDistanceListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistances))
                throw new UnauthorizedAccessException("ManageTransportDestinationDistances");

            var td = _transportDestinationDistanceService.GetTransportDestinationDistanceById(id);
            if (td == null)
                throw new ArgumentException(_localizationService.GetResource("Web.TransportDestinationDistances.IdNotFound"));

            // The names are read before the delete so the activity log can still record which pair
            // and provider were removed.
            var _beginTransportDestinationName = td.BeginTransportDestination.DestinationName;
            var _endTransportDestinationName = td.EndTransportDestination.DestinationName;
            var _autoCompanyName = td.TransportDestinationDistanceProvider.ProviderName;

            _transportDestinationDistanceService.DeleteTransportDestinationDistance(td);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationDistanceDelete.SystemKeyword, 
                _localizationService.GetResource("ActivityLog.TransportDestinationDistance.Delete"),
                _beginTransportDestinationName, _endTransportDestinationName, _autoCompanyName);

            // The notification is queued before the grid reload, which runs the permission check
            // and the search filters again with the same command and filters.
            SuccessNotification(_localizationService.GetResource("Web.TransportDestinationDistance.Delete.Success"));

            return TransportDestinationDistanceList(command, listModel);
        }

        /// <summary>
        /// Read-only view of one record. An unknown id sends the user back to the list with an
        /// error notification.
        /// </summary>
        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistances))
                return AccessDeniedView();

            var td = _transportDestinationDistanceService.GetTransportDestinationDistanceById(id);
            if (td == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportDestinationDistances.IdNotFound"));
                return RedirectToAction("List");
            }

            var model = td.ToModel<TransportDestinationDistanceModel>();
            _transportDestinationDistanceFactory.PrepareTransportDestinationDistanceModel(model);

            return View(model);
        }

        /// <summary>
        /// Loads the edit form the same way Detail loads its view; only the view that renders the
        /// model differs.
        /// </summary>
        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistances))
                return AccessDeniedView();

            var td = _transportDestinationDistanceService.GetTransportDestinationDistanceById(id);
            if (td == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportDestinationDistances.IdNotFound"));
                return RedirectToAction("List");
            }

            var model = td.ToModel<TransportDestinationDistanceModel>();
            _transportDestinationDistanceFactory.PrepareTransportDestinationDistanceModel(model);

            return View(model);
        }

        /// <summary>
        /// saveNew is set by the attribute from the form field save-new. It picks whether a
        /// successful save goes to a blank Create form or back to the list.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "saveNew")]
        public ActionResult Edit(TransportDestinationDistanceModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistances))
                return AccessDeniedView();

            // The record is looked up before validation, so a stale or forged id redirects to the
            // list even when the posted data is invalid.
            var td = _transportDestinationDistanceService.GetTransportDestinationDistanceById(model.Id);
            if (td == null)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportDestinationDistances.IdNotFound"));
                return RedirectToAction("List");
            }

            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity rather than onto a new one, then
                // stamps the current user as last updater.
                td = model.ToEntity(td);
                td.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                // The update runs before the auto-update so the neighbouring periods are adjusted
                // against the dates as saved. The auto-update swallows its own errors, so this
                // save stands even if that step fails.
                _transportDestinationDistanceService.UpdateTransportDestinationDistance(td);

                AutoUpdateTransportDestinationDistances(td);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationDistanceUpdate.SystemKeyword, 
                    _localizationService.GetResource("ActivityLog.TransportDestinationDistance.Update"), 
                    td.Id, td.BeginTransportDestination.DestinationName, td.EndTransportDestination.DestinationName, td.TransportDestinationDistanceProvider.ProviderName, td.DistanceAmount);

                SuccessNotification(_localizationService.GetResource("Web.TransportDestinationDistance.Update.Success"));

                // Same redirect choice as in Create: save-new opens a blank Create form, otherwise
                // the list.
                return (saveNew) ? RedirectToAction("Create") : RedirectToAction("List");
            }

            // On invalid input the posted model is prepared again by the factory before it is
            // shown, since the factory data isn't part of the post.
            _transportDestinationDistanceFactory.PrepareTransportDestinationDistanceModel(model);

            return View(model);
        }

        /// <summary>
        /// Starts from an empty model that only the factory fills.
        /// </summary>
        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistances))
                return AccessDeniedView();

            var model = new TransportDestinationDistanceModel();
            _transportDestinationDistanceFactory.PrepareTransportDestinationDistanceModel(model);

            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "saveNew")]
        public ActionResult Create(TransportDestinationDistanceModel model, bool saveNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistances))
                return AccessDeniedView();

            // Validation failure falls through to redisplay the form. On success the steps are
            // map, stamp creator, proxy, insert, adjust neighbours, log, notify.
            if (ModelState.IsValid)
            {
                var td = model.ToEntity();
                td.CreatedByUserId = _workContext.CurrentUser.Id;
                // The entity is replaced by its proxied form before insert; the log call
                // afterwards reads BeginTransportDestination, EndTransportDestination and
                // TransportDestinationDistanceProvider from it.
                td = _ghTransportDestinationDistance.GetProxiedEntity(td);

                _transportDestinationDistanceService.InsertTransportDestinationDistance(td);

                // Runs after the insert, so the new record's dates are already stored when the
                // neighbouring periods are recalculated.
                AutoUpdateTransportDestinationDistances(td);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationDistanceInsert.SystemKeyword, 
                    _localizationService.GetResource("ActivityLog.TransportDestinationDistance.Insert"), 
                    td.BeginTransportDestination.DestinationName, td.EndTransportDestination.DestinationName, td.TransportDestinationDistanceProvider.ProviderName);

                SuccessNotification(_localizationService.GetResource("Web.TransportDestinationDistance.Insert.Success"));

                return (saveNew) ? RedirectToAction("Create") : RedirectToAction("List");
            }

            _transportDestinationDistanceFactory.PrepareTransportDestinationDistanceModel(model);

            return View(model);
        }

        /// <summary>
        /// Adjusts other records for the same begin and end destination so their validity periods
        /// meet the given record's period. Boundaries are shared: one period ends on the same date
        /// the next one starts. Three cases are checked in order, and only the first that matches
        /// runs.
        /// </summary>
        private void AutoUpdateTransportDestinationDistances(TransportDestinationDistance transportDestinationDistance)
        {
            try
            {
                //sa lista svih osim distance koju prosljedjujemo (navedene su begin i end destinations)
                var _transportDestinationDistances = _transportDestinationDistanceService.GetTransportDestinationDistances(transportDestinationDistance.BeginTransportDestinationId, transportDestinationDistance.EndTransportDestinationId, null, null, null, 0, int.MaxValue).Where(a => a.Id != transportDestinationDistance.Id).ToList();
                // The check for a non-empty list makes the First calls below safe.
                if (_transportDestinationDistances != null && _transportDestinationDistances.Count > 0)
                {
                    //nadji prvi po validityEndDate
                    var firstDistanceByValidityEndDate = _transportDestinationDistances.OrderBy(a => a.ValidityEndDate).First();
                    //nadji prvi po validityStartDate
                    var firstDistanceByValidityStartDate = _transportDestinationDistances.OrderByDescending(a => a.ValidityStartDate).First();

                    // Case one is the earliest-ending record lying wholly after the saved period.
                    // For example, saved 1–10 and other 15–20: 20 ≥ 1 and 15 > 10, so the other
                    // becomes 10–20.
                    if (firstDistanceByValidityEndDate.ValidityEndDate >= transportDestinationDistance.ValidityStartDate && firstDistanceByValidityEndDate.ValidityStartDate > transportDestinationDistance.ValidityEndDate)
                    {
                        firstDistanceByValidityEndDate.ValidityStartDate = transportDestinationDistance.ValidityEndDate;
                        // The changed neighbour is saved and logged as an update, in the same
                        // format as a direct edit.
                        _transportDestinationDistanceService.UpdateTransportDestinationDistance(firstDistanceByValidityEndDate);

                        //activity log
                        _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationDistanceUpdate.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.TransportDestinationDistance.Update"),
                            firstDistanceByValidityEndDate.Id, firstDistanceByValidityEndDate.BeginTransportDestination.DestinationName, firstDistanceByValidityEndDate.EndTransportDestination.DestinationName, firstDistanceByValidityEndDate.TransportDestinationDistanceProvider.ProviderName, firstDistanceByValidityEndDate.DistanceAmount);
                    }
                    else if (transportDestinationDistance.ValidityStartDate >= firstDistanceByValidityStartDate.ValidityStartDate && transportDestinationDistance.ValidityStartDate > firstDistanceByValidityStartDate.ValidityEndDate)
                    {
                        // Case two is reached when the saved record starts on or after the
                        // latest-starting record and after that record's end. For example, other
                        // 1–5 and saved 10–20: 10 ≥ 1 and 10 > 5, so the other's end moves to 10
                        // and it becomes 1–10.
                        firstDistanceByValidityStartDate.ValidityEndDate = transportDestinationDistance.ValidityStartDate;
                        _transportDestinationDistanceService.UpdateTransportDestinationDistance(firstDistanceByValidityStartDate);

                        //activity log
                        _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationDistanceUpdate.SystemKeyword,
                            _localizationService.GetResource("ActivityLog.TransportDestinationDistance.Update"),
                            firstDistanceByValidityStartDate.Id, firstDistanceByValidityStartDate.BeginTransportDestination.DestinationName, firstDistanceByValidityStartDate.EndTransportDestination.DestinationName, firstDistanceByValidityStartDate.TransportDestinationDistanceProvider.ProviderName, firstDistanceByValidityStartDate.DistanceAmount);
                    }
                    else
                    {
                        // Case three goes through every other record. Records that start inside
                        // the saved period are left unchanged.
                        foreach (var distance in _transportDestinationDistances)
                        {
                            //prolazimo kroz fetched transport distances rows i izracunavamo nove vrijednosti ValidityStartDate i ValidityEndDates
                            if (distance.ValidityStartDate < transportDestinationDistance.ValidityStartDate && distance.ValidityEndDate > transportDestinationDistance.ValidityEndDate)
                            {
                                // The original end is kept before it is overwritten, because the
                                // tail copy needs it.
                                var validityEndDate = distance.ValidityEndDate;
                                distance.ValidityEndDate = transportDestinationDistance.ValidityStartDate;
                                _transportDestinationDistanceService.UpdateTransportDestinationDistance(distance);

                                //activity log
                                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationDistanceUpdate.SystemKeyword,
                                    _localizationService.GetResource("ActivityLog.TransportDestinationDistance.Update"),
                                    distance.Id, distance.BeginTransportDestination.DestinationName, distance.EndTransportDestination.DestinationName, distance.TransportDestinationDistanceProvider.ProviderName, distance.DistanceAmount);

                                //dodatno trebamo provjeriti da se novi validityEndDate ne prekida sa narednim za koji nemamo podatke. Takva kombinacija nam je nepotrebna
                                //odnosno svaki slog ima naveden manji broj km za one od prethodnik ili sljedecih aktuelnih destinacija
                                var transportDestinationDistanceForValidityEndDate = _transportDestinationDistanceService.GetTransportDestinationDistance(distance.BeginTransportDestinationId, distance.EndTransportDestinationId, distance.DistanceProviderId, transportDestinationDistance.ValidityEndDate, validityEndDate);
                                if (transportDestinationDistanceForValidityEndDate == null)
                                {
                                    // The tail copy keeps the split record's destinations,
                                    // provider and distance amount, covers the saved end through
                                    // the original end, and names the current user as creator.
                                    var td = new TransportDestinationDistance
                                    {
                                        BeginTransportDestinationId = distance.BeginTransportDestinationId,
                                        EndTransportDestinationId = distance.EndTransportDestinationId,
                                        DistanceProviderId = distance.DistanceProviderId,
                                        DistanceAmount = distance.DistanceAmount,
                                        ValidityStartDate = transportDestinationDistance.ValidityEndDate,
                                        ValidityEndDate = validityEndDate,
                                        CreatedByUserId = _workContext.CurrentUser.Id,
                                    };
                                    _transportDestinationDistanceService.InsertTransportDestinationDistance(td);

                                    _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationDistanceInsert.SystemKeyword, 
                                        _localizationService.GetResource("ActivityLog.TransportDestinationDistance.Insert"), 
                                        td.BeginTransportDestination.DestinationName, td.EndTransportDestination.DestinationName, td.TransportDestinationDistanceProvider.ProviderName);
                                }
                            }
                            else if (distance.ValidityStartDate <= transportDestinationDistance.ValidityStartDate && distance.ValidityEndDate >= transportDestinationDistance.ValidityStartDate && distance.ValidityEndDate <= transportDestinationDistance.ValidityEndDate)
                            {
                                // A record that starts on or before the saved start and ends
                                // inside the saved period has its end cut back to the saved start.
                                // For example, other 1–15 and saved 10–20 gives 1–10.
                                distance.ValidityEndDate = transportDestinationDistance.ValidityStartDate;
                                _transportDestinationDistanceService.UpdateTransportDestinationDistance(distance);

                                //activity log
                                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationDistanceUpdate.SystemKeyword,
                                    _localizationService.GetResource("ActivityLog.TransportDestinationDistance.Update"),
                                    distance.Id, distance.BeginTransportDestination.DestinationName, distance.EndTransportDestination.DestinationName, distance.TransportDestinationDistanceProvider.ProviderName, distance.DistanceAmount);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception here is logged with the current user and swallowed, so the calling
                // Create or Edit still reports success. Changes written before the failure are not
                // undone.
                var _message = _localizationService.GetResource("Web.TransportDestinationDistance.Update.Error");
                _logger.Error(_message, ex, _workContext.CurrentUser);
            }
        }

        /// <summary>
        /// AJAX delete that always answers with JSON Success and Message fields, not with a
        /// redirect or an exception.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteItem(int id)
        {
            var success = false;
            // The message starts as the localized no-access text with the permission's system name
            // filled in, so an unauthorized caller goes straight to the return with Success false.
            var message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), StandardPermissionProvider.ManageTransportDestinationDistances.SystemName);

            if (_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistances))
            {
                var td = _transportDestinationDistanceService.GetTransportDestinationDistanceById(id);
                if (td != null)
                {
                    try
                    {
                        // The names are read before the delete so they are still available for the
                        // activity log.
                        var _beginTransportDestinationName = td.BeginTransportDestination.DestinationName;
                        var _endTransportDestinationName = td.EndTransportDestination.DestinationName;
                        var _autoCompanyName = td.TransportDestinationDistanceProvider.ProviderName;

                        _transportDestinationDistanceService.DeleteTransportDestinationDistance(td);

                        //activity log
                        _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationDistanceDelete.SystemKeyword, 
                            _localizationService.GetResource("ActivityLog.TransportDestinationDistance.Delete"),
                            _beginTransportDestinationName, _endTransportDestinationName, _autoCompanyName);

                        // Success is set only after both the delete and the log entry have
                        // finished.
                        success = true;
                        message = "";
                    }
                    catch (Exception ex)
                    {
                        success = false;
                        // On failure the exception's own message goes back to the client as it is.
                        message = ex.Message;
                    }
                }
                else
                {
                    // An unknown id also returns Success false, with the localized not-found text.
                    message = _localizationService.GetResource("Web.TransportDestinationDistances.IdNotFound");
                }
            }

            return Json(new { Success = success, Message = message });
        }

        /// <summary>
        /// Handles a post to the List action only when the form has the exportexcel-all field.
        /// ValidateInput(false) turns off request validation for this post.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("exportexcel-all")]
        [ValidateInput(false)]
        public ActionResult ExportExcelAll(TransportDestinationDistanceListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistances))
                throw new UnauthorizedAccessException("ManageTransportDestinationDistances");

            // The filters are resolved exactly as in TransportDestinationDistanceList, so the
            // export matches what the grid search selects, apart from paging.
            IList<int> _transportDestinationIds = new List<int>();
            if (model.SearchBeginTransportDestinationId.HasValue)
                _transportDestinationIds.Add(model.SearchBeginTransportDestinationId.Value);
            if (model.SearchEndTransportDestinationId.HasValue)
                _transportDestinationIds.Add(model.SearchEndTransportDestinationId.Value);

            IList<TransportDestination> _transportDestinations = null;
            if (_transportDestinationIds.Count > 0)
            {
                _transportDestinations = _transportDestinationService.GetTransportDestinations(x => !x.IsDeleted && _transportDestinationIds.Contains(x.Id)).ToList();
            }

            int? _beginTransportDestinationId = null;
            int? _endTransportDestinationId = null;
            if (_transportDestinations != null)
            {
                TransportDestination _transportDestination = null;
                if (model.SearchBeginTransportDestinationId.HasValue)
                {
                    _transportDestination = _transportDestinations.FirstOrDefault(x => x.Id == model.SearchBeginTransportDestinationId.Value);
                    if (_transportDestination != null)
                        _beginTransportDestinationId = _transportDestination.Id;
                }
                if (model.SearchEndTransportDestinationId.HasValue)
                {
                    _transportDestination = null;
                    _transportDestination = _transportDestinations.FirstOrDefault(x => x.Id == model.SearchEndTransportDestinationId.Value);
                    if (_transportDestination != null)
                        _endTransportDestinationId = _transportDestination.Id;
                }
            }

            // As in the grid, a missing or inactive provider removes the provider filter instead
            // of emptying the result.
            int? _distanceProviderId = null;
            if (model.SearchDistanceProviderId.HasValue)
            {
                var _tdp = _transportDestinationDistanceProviderService.GetTransportDestinationDistanceProviderById(model.SearchDistanceProviderId.Value);
                if (_tdp != null && _tdp.IsActive)
                    _distanceProviderId = _tdp.Id;
            }
            // Page 0 with size int.MaxValue exports every matching row, not only the page the grid
            // shows.
            var tDDList = _transportDestinationDistanceService.GetTransportDestinationDistances(_beginTransportDestinationId, _endTransportDestinationId, _distanceProviderId, model.SearchDistanceAmountFrom, model.SearchDistanceAmountTo, pageIndex: 0, pageSize: int.MaxValue).ToList();

            try
            {
                // Only building the workbook and the file result are inside the try; a failed
                // permission check or a failed query above still throws.
                var bytes = _exportManager.ExportTransportDestinationDistancesToXlsx(tDDList);
                // The download name is the localized title, a space, today's short date, then the
                // extension, and the content type comes from the .xlsx extension lookup.
                return File(bytes, MimeTypeMap.GetMimeType(".xlsx"), String.Format("{0} {1}{2}", _localizationService.GetResource("Web.TransportDestinationDistances"), DateTime.Now.ToShortDateString(), ".xlsx"));
            }
            catch (Exception ex)
            {
                // The error is kept for the next request so it still shows after the redirect back
                // to List.
                ErrorNotification(ex, persistForTheNextRequest: true);
                return RedirectToAction("List");
            }
        }

        #endregion
    }
}
