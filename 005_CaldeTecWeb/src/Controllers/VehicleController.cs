/*
 * Serves the admin screens for vehicle brands and their models: Ajax grid actions list, insert,
 * update and delete rows, and two JSON endpoints feed dropdowns. Every grid action first checks a
 * manage permission; inserts and updates then look for a case-insensitive name clash before
 * writing. Each successful write goes through the vehicle service, logs an activity, queues a
 * success notification and ends by calling the matching list action, so the grid receives its
 * refreshed page. Rejected writes return a plain localized text message instead of grid data. The
 * model dropdown result is cached per brand id, flag and working language.
 */
#region using statements
using System;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Vehicles;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Web.Controllers;
using CaldeTec.Services.Logging;
using CaldeTec.Web.Models.Vehicles;
using CaldeTec.Services.Users;
#endregion

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Holds no state of its own beyond the injected service references, so each request works only
    /// through the service layer and the work context.
    /// </summary>
    public class VehicleController : BaseSystemController
    {
        private readonly IVehicleService _vehicleService;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Supplies the current user for the IsSystemAdmin checks and the working language id that
        /// goes into the dropdown cache key.
        /// </summary>
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Used only by AllVehicleBrandModelsByVehicleBrandId to cache its dropdown lists.
        /// </summary>
        private readonly ICacheManager _cacheManager;
        #region Constructor

        public VehicleController(IVehicleService vehicleService, 
            IPermissionService permissionService, 
            IUserActivityService userActivityService, 
            ILocalizationService localizationService,
            IWorkContext workContext,
            ICacheManager cacheManager)
        {
            this._vehicleService = vehicleService;
            this._permissionService = permissionService;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._workContext = workContext;
            this._cacheManager = cacheManager;
        }
        #endregion

        #region Main
        /// <summary>
        /// Sends the bare controller URL to the brand grid page.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("BrandList");

        }
        #endregion

        #region Vehicle brands

        /// <summary>
        /// Renders the page hosting the brand grid, whose rows are then loaded through
        /// VehicleBrandList; without the permission the access-denied view is shown instead.
        /// </summary>
        public ActionResult BrandList()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageVehicleBrands))
                return AccessDeniedView();

            return View();
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult VehicleBrandList(GridCommand command)
        {
            // Grid actions throw rather than return AccessDeniedView, so an unauthorised Ajax call
            // fails instead of receiving an HTML page as grid data.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageVehicleBrands))
                throw new UnauthorizedAccessException("ManageVehicleBrands");

            // The grid counts pages from 1 while the service takes a zero-based index: page 3 of
            // size 10 becomes index 2. TotalCount below gives the grid the full row count for its
            // pager.
            var vehicleBrands = _vehicleService.GetAllVehicleBrands(null,false,
                command.Page - 1, command.PageSize);

            var gridingModel = new GridModel<VehicleBrandItemModel>
            {
                Data = vehicleBrands.Select(x =>
                {
                    var model = x.ToModel<VehicleBrandItemModel>();
                    // Select is lazy, so this check runs once per row when the result is
                    // serialized; only system admins get editable brand rows.
                    if (_workContext.CurrentUser.IsSystemAdmin())
                    {
                        model.IsEditable = true;
                    }

                    return model;
                }),
                Total = vehicleBrands.TotalCount
            };

            return new JsonResult
            {
                Data = gridingModel
            };
        }



        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult VehicleBrandInsert(GridCommand command, VehicleBrandItemModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageVehicleBrands))
                throw new UnauthorizedAccessException("ManageVehicleBrands");

            // Loads every brand and compares names case-insensitively in memory, so "Audi" and
            // "audi" count as the same brand. The lookup is null when the name is free, and that
            // null is what ToEntity receives below.
            var vehicleBrand = this._vehicleService.GetAllVehicleBrands(null, false, 0, int.MaxValue).FirstOrDefault(x => x.BrandName.ToLower() == model.BrandName?.ToLower());
            // Any user holding ManageVehicleBrands may insert a brand; unlike update and delete,
            // no system admin check is made here.
            if (vehicleBrand == null)
            {
                vehicleBrand = model.ToEntity(vehicleBrand);
                _vehicleService.InsertVehicleBrand(vehicleBrand);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.VehicleBrandInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.VehicleBrand.Insert"),
                    vehicleBrand.BrandName);

                SuccessNotification(_localizationService.GetResource("Web.VehicleBrand.Created"));
            }
            else
            {
                // The plain text body tells the grid the insert was refused; nothing is written.
                return this.Content(_localizationService.GetResource("Web.Vehicles.Brands.Fields.BrandName.Exists"));
            }
            
            // Calling the list action directly re-checks the permission and returns the current
            // page as grid JSON, so the grid redraws with the new row.
            return VehicleBrandList(command);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult VehicleBrandUpdate(GridCommand command, VehicleBrandItemModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageVehicleBrands))
                throw new UnauthorizedAccessException("ManageVehicleBrands");

            var vehicleBrand = this._vehicleService.GetVehicleBrandById(model.Id);

            if (vehicleBrand == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.vehicle.brand.found.with.id"));

            // The row being edited is excluded from the clash check, so renaming id 7 from "Audi"
            // to "AUDI" passes, while taking a name held by another brand is refused.
            if (this._vehicleService.GetAllVehicleBrands(null, false, 0 ,int.MaxValue).FirstOrDefault(x => x.Id != model.Id && x.BrandName.ToLower() == model.BrandName?.ToLower()) == null)
            {
                // The name check runs before the admin check, so a non-admin posting a clashing
                // name sees the name-exists message, not the not-editable one.
                if (_workContext.CurrentUser.IsSystemAdmin())
                {
                    // The posted model is mapped onto the loaded entity and the returned entity is
                    // what gets saved and logged.
                    vehicleBrand = model.ToEntity(vehicleBrand);
                    _vehicleService.UpdateVehicleBrand(vehicleBrand);

                    //activity log
                    _userActivityService.InsertActivity(SystemActivityLogTypes.VehicleBrandUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.VehicleBrand.Update"),
                        vehicleBrand.Id, vehicleBrand.BrandName);

                    SuccessNotification(_localizationService.GetResource("Web.VehicleBrand.Updated"));
                }
                else
                {
                    return this.Content(_localizationService.GetResource("Web.VehicleBrand.NotEditable"));
                }
            }
            else
            {
                return this.Content(_localizationService.GetResource("Web.Vehicles.Brands.Fields.BrandName.Exists"));
            }
            // Reached only after a successful update; both refusal paths have already returned
            // text.
            return VehicleBrandList(command);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult VehicleBrandDelete(GridCommand command, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageVehicleBrands))
                throw new UnauthorizedAccessException("ManageVehicleBrands");

            var vehicleBrand = this._vehicleService.GetVehicleBrandById(id);

            if (vehicleBrand == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.vehicle.brand.found.with.id"));

            // Deleting a brand needs a system administrator even though the permission check above
            // has passed.
            if (_workContext.CurrentUser.IsSystemAdmin())
            {
                // The name is kept in a local before the delete so the activity log entry can
                // still record it afterwards.
                var vehicleBrandName = vehicleBrand.BrandName;

                _vehicleService.DeleteVehicleBrand(vehicleBrand,false);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.VehicleBrandDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.VehicleBrand.Delete")
                   , vehicleBrandName);

                SuccessNotification(_localizationService.GetResource("Web.VehicleBrand.Deleted"));
            }
            else
            {
                return this.Content(_localizationService.GetResource("Web.VehicleBrand.NotEditable"));
            }
                // Like insert and update, a successful delete ends by returning the refreshed
                // brand page.
                return VehicleBrandList(command);
        }
        #endregion

        #region Vehicle brand models
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult VehicleBrandModelList(GridCommand command, int vehicleBrandId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageVehicleBrandModels))
                throw new UnauthorizedAccessException("ManageVehicleBrandModels");

            // Only models of the given brand are listed, with the same 1-based to zero-based page
            // shift as the brand grid.
            var vehicleBrandModels = _vehicleService.GetAllVehicleBrandModels(vehicleBrandId,null, null, null,true,
                command.Page - 1, command.PageSize);

            var gridingModel = new GridModel<VehicleBrandModelModel>
            {
                Data = vehicleBrandModels.Select(x =>
                {
                    var model = x.ToModel<VehicleBrandModelModel>();
                    // As in the update and delete actions, non-admins may edit only models that
                    // are not marked IsStandart.
                    if (_workContext.CurrentUser.IsSystemAdmin() || !x.IsStandart)
                    {
                        model.IsEditable = true;
                    }

                    return model;
                }),
                Total = vehicleBrandModels.TotalCount
            };

            return new JsonResult
            {
                Data = gridingModel
            };
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult VehicleBrandModelInsert(GridCommand command, VehicleBrandModelModel model, int vehicleBrandId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageVehicleBrandModels))
                throw new UnauthorizedAccessException("ManageVehicleBrandModels");

            // The clash check is scoped to one brand: "Golf" may exist under two brands, but not
            // twice under the same one.
            var vehicleBrandModel = _vehicleService.GetAllVehicleBrandModels(vehicleBrandId, null,null,null,true, 0, int.MaxValue)
                .FirstOrDefault(x => x.ModelName.ToLower() == model.ModelName?.ToLower());

            if (vehicleBrandModel == null)
            {

                vehicleBrandModel = model.ToEntity(vehicleBrandModel);
                // The vehicleBrandId parameter overrides whatever the mapping set, so the new
                // model belongs to the brand whose grid posted it.
                vehicleBrandModel.VehicleBrandId = vehicleBrandId;
                _vehicleService.InsertVehicleBrandModel(vehicleBrandModel);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.VehicleBrandModelInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.VehicleBrandModels.Insert"),
                    vehicleBrandModel.ModelName);

                SuccessNotification(_localizationService.GetResource("Web.VehicleBrandModel.Created"));
            }
            else
            {
                return this.Content(_localizationService.GetResource("Web.Vehicles.Brands.Models.Fields.ModelName.Exists"));
            }       
            // Returns the refreshed page of this brand's models only.
            return VehicleBrandModelList(command, vehicleBrandId);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult VehicleBrandModelUpdate(GridCommand command, VehicleBrandModelModel model, int vehicleBrandId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageVehicleBrandModels))
                throw new UnauthorizedAccessException("ManageVehicleBrandModels");
            var vehicleBrandModel = _vehicleService.GetVehicleBrandModelById(model.Id);

            if (vehicleBrandModel == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.vehicle.brand.model.found.with.id"));
            
            // As with brands, the edited row's own id is excluded, so changing only the letter
            // case of its name passes.
            if (_vehicleService.GetAllVehicleBrandModels(vehicleBrandId, null, null, null,true,0,int.MaxValue)
                .FirstOrDefault(x => x.Id != model.Id && x.ModelName.ToLower() == model.ModelName?.ToLower()) == null)
            {
                // Admins may edit any model; others only models not flagged IsStandart, matching
                // the IsEditable flag the list action sets.
                if (_workContext.CurrentUser.IsSystemAdmin() || !vehicleBrandModel.IsStandart)
                {
                    vehicleBrandModel = model.ToEntity(vehicleBrandModel);
                    _vehicleService.UpdateVehicleBrandModel(vehicleBrandModel);

                    //activity log
                    _userActivityService.InsertActivity(SystemActivityLogTypes.VehicleBrandModelUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.VehicleBrandModels.Update"),
                        vehicleBrandModel.Id, vehicleBrandModel.ModelName);

                    SuccessNotification(_localizationService.GetResource("Web.VehicleBrandModel.Updated"));
                }
                else
                {
                    return this.Content(_localizationService.GetResource("Web.VehicleBrandModel.NotEditable"));
                }
            }
            else
            {
                return this.Content(_localizationService.GetResource("Web.Vehicles.Brands.Models.Fields.ModelName.Exists"));
            }
            
            return VehicleBrandModelList(command, vehicleBrandId);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult VehicleBrandModelDelete(GridCommand command, int vehicleBrandId, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageVehicleBrandModels))
                throw new UnauthorizedAccessException("ManageVehicleBrandModels");
            var vehicleBrandModel = _vehicleService.GetVehicleBrandModelById(id);

            if (vehicleBrandModel == null)
                throw new ArgumentException(_localizationService.GetResource("web.no.vehicle.brand.model.found.with.id"));

            // Same rule as update: a non-admin can delete only a model not flagged IsStandart. The
            // name is kept before the delete for the log entry.
            if (_workContext.CurrentUser.IsSystemAdmin() || !vehicleBrandModel.IsStandart)
            {
                var vehicleBrandModelName = vehicleBrandModel.ModelName;

                _vehicleService.DeleteVehicleBrandModel(vehicleBrandModel, false);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.VehicleBrandModelDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.VehicleBrandModels.Delete")
                    , vehicleBrandModelName);

                SuccessNotification(_localizationService.GetResource("Web.VehicleBrandModel.Deleted"));
            }
            else
            {
                return this.Content(_localizationService.GetResource("Web.VehicleBrandModel.NotEditable"));
            }
            return VehicleBrandModelList(command, vehicleBrandId);
        }

        /// <summary>
        /// Builds dropdown data for all brands. With a label, a placeholder brand with Id 0 goes
        /// first; ids of 0 or less serialize as an empty string, so the placeholder posts no value.
        /// selected marks the entry whose id equals selectedId, so with label "Choose" and
        /// selectedId 0 the placeholder is preselected.
        /// </summary>
        public ActionResult AllVehicleBrands(string label, int selectedId)
        {
            var vehicleBrands = _vehicleService.GetAllVehicleBrands(null,false);

            if (!String.IsNullOrWhiteSpace(label))
                vehicleBrands.Insert(0, new Core.Domain.Vehicles.VehicleBrand
                {
                    BrandName = label,
                    Id = 0
                });


            var result = (from m in vehicleBrands
                          select new {
                              id = m.Id > 0 ? m.Id.ToString() : "",
                              name = m.BrandName,
                              selected = m.Id == selectedId
                          }).ToList();
            // AllowGet is needed because MVC's JsonResult refuses GET requests by default, and
            // this action is not restricted to POST.
            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #endregion

        #region Methods

        /// <summary>
        /// Get Vehicle Brand Models for selected Vehicle Brand
        /// </summary>
        /// <param name="vehicleBrandId">Vehicle Brand Id</param>
        /// <param name="addSelectVehicleBrandItem">
        /// <c>true</c> a record with 'Please select Vehicle Brand ...' label will be showed ; otherwise, <c>false</c>.
        /// </param>
        public ActionResult AllVehicleBrandModelsByVehicleBrandId(string vehicleBrandId, bool addSelectVehicleBrandItem)
        {
            // A null or empty id is rejected up front; a non-numeric one later makes
            // Convert.ToInt32 throw a FormatException inside the cache factory.
            if (string.IsNullOrEmpty(vehicleBrandId))
                throw new ArgumentNullException("vehicleBrandId");

            // The key includes the working language because the placeholder labels are localized,
            // and the flag because it changes which placeholder is added; brand "5", flag true,
            // language 2 gives App.pres.VehicleBrandModels.ByVehicleBrand-5-True-2.
            var cacheKey = string.Format("App.pres.VehicleBrandModels.ByVehicleBrand-{0}-{1}-{2}", vehicleBrandId, addSelectVehicleBrandItem,
                _workContext.WorkingLanguage.Id);
            // The factory runs only on a cache miss; the list it returns is what later calls with
            // the same key receive.
            var result = _cacheManager.Get(cacheKey, () =>
            {
                var vehicleBrand = _vehicleService.GetVehicleBrandById(Convert.ToInt32(vehicleBrandId));

                // An unknown brand id queries models for brand 0 instead of failing.
                var list = _vehicleService.GetAllVehicleBrandModels(vehicleBrand != null ? vehicleBrand.Id : 0).ToList()
                                        .Select(vbm => new { id = vbm.Id.ToString(), name = vbm.ModelName }).ToList();

                // Placeholder rules, each with an empty id: an unknown brand gets Choose when the
                // flag is set and Others otherwise; a known brand with no models gets Others; a
                // known brand with models gets Choose only when the flag is set. For example,
                // brand 5 with two models and the flag false yields just those two entries.
                if (vehicleBrand == null)
                {
                    if (addSelectVehicleBrandItem)
                        list.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.Choose.VehicleBrand") });
                    else
                        list.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.Others") });
                }
                else if (list.Count == 0)
                    list.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.Others") });
                else if (addSelectVehicleBrandItem)
                    list.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.Choose.VehicleBrand") });

                return list;
            });

            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
