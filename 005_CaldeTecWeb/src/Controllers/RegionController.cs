/*
 * Serves the admin pages for regions: a list with a paged grid, plus create, edit, detail and
 * delete actions. Every action except Index first checks the ManageRegions permission. Regions are
 * loaded by id through the region service and mapped to and from RegionModel with ToModel and
 * ToEntity. The model factory then fills in the view's supporting data before rendering. Inserts,
 * updates and deletes each write an activity log entry, and regions flagged IsDeleted are treated
 * as not found.
 */
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Localization;
using System;
using System.Linq;
using CaldeTec.Core;
using System.Web.Mvc;
using CaldeTec.Services.Regions;
using CaldeTec.Services.Security;
using Telerik.Web.Mvc;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Controllers;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Regions;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Depends on six injected services, all read-only and set once in the constructor.
    /// </summary>
    public class RegionController : BaseSystemController
    {
        private readonly IRegionService _regionService;

        private readonly IRegionModelFactory _regionModelFactory;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly IWorkContext _workContext;
        private readonly ILocalizationService _localizationService;
        #region Constructors


        public RegionController(
            IRegionService regionService,
            IRegionModelFactory regionModelFactory, 
            IPermissionService permissionService,
            IWorkContext workContext,
            IUserActivityService userActivityService,
            ILocalizationService localizationService)
        {
            this._regionService = regionService;
            this._regionModelFactory = regionModelFactory;
            this._permissionService = permissionService;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._workContext = workContext;
        }

        #endregion 

        #region Actions
        /// <summary>
        /// Index renders its view with no model and no permission check; the guarded list page is
        /// built by List.
        /// </summary>
        public ActionResult Index()
        {
            return View();
        }


        public ActionResult List()
        {
            // Page actions answer a denied permission with the access-denied view, while the JSON
            // grid endpoint below throws instead.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageRegions))
                return AccessDeniedView();
            var model = new RegionListModel();
            _regionModelFactory.PrepareRegionListModel(model);
            return View(model);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult RegionList(GridCommand command, RegionListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageRegions)) 
                throw new UnauthorizedAccessException("ManageRegions");
            // The Telerik grid numbers pages from 1 but the service takes a 0-based page index, so
            // grid page 3 with size 10 becomes index 2; the fifth argument is passed as false as
            // given.
            var Regions = _regionService.GetAllRegions(model.SearchName, model.SearchCountryId, model.SearchCityId, model.SearchTownId, false,
                command.Page - 1, command.PageSize);
            var gridModel = new GridModel<RegionModel>
            {
                Data = Regions.Select(x =>
                {
                    return x.ToModel<RegionModel>();
                }),
                Total = Regions.TotalCount
            };
            return Json(gridModel);
        }

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageRegions))
                return AccessDeniedView();
            var model = new RegionModel();
            _regionModelFactory.PrepareRegionModel(model);
            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew"), FormValueRequired("save", "save-new"), ValidateInput(false)]
        public ActionResult Create(RegionModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageRegions))
                return AccessDeniedView();
            if (ModelState.IsValid)
            {
                var Region = model.ToEntity<Core.Domain.Regions.Region>();
                // The current user's id is stamped on the entity before insert so it is stored
                // with the new region.
                Region.AddedByUserId = _workContext.CurrentUser.Id;
                _regionService.InsertRegion(Region);
                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.RegionInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.Region.Insert"), Region.Name);
                SuccessNotification(_localizationService.GetResource("Web.Regions.Insert"), true);

                // continueNew chooses the next page: true reopens a blank Create form, false
                // returns to the list.
                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }

            // On invalid input the posted model is prepared again so the redisplayed form has its
            // supporting data while keeping the user's entries.
            _regionModelFactory.PrepareRegionModel(model);
            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageRegions))
                return AccessDeniedView();
            var Region = _regionService.GetRegionById(id);
            // A missing or IsDeleted region counts as not found and sends the user back to the
            // list.
            if (Region == null || Region.IsDeleted)
                return RedirectToAction("List");
            var model = Region.ToModel<RegionModel>();
            _regionModelFactory.PrepareRegionModel(model);
            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew"), FormValueRequired("save", "save-new"), ValidateInput(false)]
        public ActionResult Edit(RegionModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageRegions))
                return AccessDeniedView();
            var Region = _regionService.GetRegionById(model.Id);
            // The region is reloaded before checking ModelState, so a stale or deleted id is
            // rejected even when the posted form is valid.
            if (Region == null || Region.IsDeleted)
                return RedirectToAction("List");

            if (ModelState.IsValid)
            {
                // Mapping onto the loaded entity makes the update apply to the existing record
                // instead of a new one.
                Region = model.ToEntity<Core.Domain.Regions.Region>(Region);
                _regionService.UpdateRegion(Region);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.RegionUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.RegionUpdate.Update"), model.Name);

                SuccessNotification(_localizationService.GetResource("Web.Regions.Update"), true);

                return continueNew ? RedirectToAction("Create") : RedirectToAction("List");
            }
            _regionModelFactory.PrepareRegionModel(model);
            return View(model);
        }

        [HttpPost]
        public ActionResult DeleteItem(int id)
        {
            // Starts as a failure with the no-access message; only an authorized call on a live
            // region changes it, so a denied call gets success false in JSON rather than an
            // exception.
            var success = false;
            var message = _localizationService.GetResource("web.common.no.access");
            if (_permissionService.Authorize(StandardPermissionProvider.ManageRegions))
            {
                var team = _regionService.GetRegionById(id);
                if (team != null && !team.IsDeleted)
                {
                    try
                    {
                        // The name is read before the delete so the log entry can still name the
                        // region.
                        var teamName = team.Name;
                        _regionService.DeleteRegion(team, false);
                        success = true;
                        message = "";
                        //activity log
                        _userActivityService.InsertActivity(SystemActivityLogTypes.RegionDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.Region.Delete"), teamName);
                        SuccessNotification(_localizationService.GetResource("Web.Regions.Delete"), true);
                    }
                    catch (Exception ex)
                    {
                        success = false;
                        // Any exception in the try block, including one raised by logging after
                        // the delete call, produces success false with the exception's message.
                        message = ex.Message;
                    }
                }
                else
                {
                    // A valid permission but a missing or deleted region returns the not-found
                    // message with success false.
                    message = _localizationService.GetResource("web.no.region.found");
                }
            }
            return Json(new { success = success, message = message });
        }

        public ActionResult Detail(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageRegions)) return AccessDeniedView();
            var Region = _regionService.GetRegionById(id);
            // Unlike Edit, a missing or deleted region here redirects to the HomePage route rather
            // than the list.
            if (Region == null || Region.IsDeleted) return RedirectToRoute("HomePage");
            var model = Region.ToModel<RegionModel>();
            _regionModelFactory.PrepareRegionModel(model);
            return View(model);
        }
        #endregion
    }
}
