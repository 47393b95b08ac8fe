/*
 * Runs the promotion administration screens: a list page with an AJAX grid, create and edit forms,
 * deletion from grid rows, and an Excel export of the filtered list. Each action except Index
 * first checks the ManagePromotion permission. The grid and the export apply the same chain of
 * optional filters to the promotion query and page it through the promotion service. Create and
 * Edit both call CheckDatabaseExistingForPromotion, which writes the ids it resolves into five
 * instance fields. Callers reset those fields to null before the call and read them right after
 * it. When a vehicle id is present, it takes precedence over region, destination, vehicle type and
 * product group.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.Promotions;
using CaldeTec.Services.ExportImport;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Materials;
using CaldeTec.Services.Media;
using CaldeTec.Services.Promotions;
using CaldeTec.Services.Regions;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Promotions;
using Telerik.Web.Mvc;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Controller for promotion records, built on the base system controller, which supplies
    /// AccessDeniedView and the success and error notifications.
    /// </summary>
    public class PromotionController : BaseSystemController
    {
        #region fields

        /// <summary>
        /// Injected services. The controller only reads and calls them and never reassigns them.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly ILocalizationService _localizationService;
        private readonly IPermissionService _permissionService;
        private readonly IPromotionModelFactory _promotionModelFactory;
        private readonly IPromotionService _promotionService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly IUserActivityService _userActivityService;
        private readonly IRegionService _regionService;
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly IMaterialProductGroupService _materialProductGroupService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly IExportManager _exportManager;

        /// <summary>
        /// Scratch outputs of CheckDatabaseExistingForPromotion. Each holds the id of an entity
        /// confirmed to exist, or null when the matching model id was not positive or was never
        /// checked. They are only meaningful between the reset in Create or Edit and the read that
        /// follows it.
        /// </summary>
        int? _transportVehicleId;
        int? _regionId;
        int? _transportDestinationId;
        int? _transportVehicleTypeId;
        int? _materialProductGroupId;

        #endregion

        #region constructor

        /// <summary>
        /// Stores the injected dependencies. No lookup or validation happens at construction.
        /// </summary>
        public PromotionController(IWorkContext workContext,
            IPermissionService permissionService,
            IPromotionModelFactory promotionModelFactory,
            ILocalizationService localizationService,
            IPromotionService promotionService,
            ITransportVehicleService transportVehicleService,
            IUserActivityService userActivityService,
            IRegionService regionService,
            ITransportDestinationService transportDestinationService,
            IMaterialProductGroupService materialProductGroupService,
            ITransportVehicleTypeService transportVehicleTypeService,
            IExportManager exportManager)
        {
            this._workContext = workContext;
            this._permissionService = permissionService;
            this._promotionModelFactory = promotionModelFactory;
            this._localizationService = localizationService;
            this._promotionService = promotionService;
            this._transportVehicleService = transportVehicleService;
            this._userActivityService = userActivityService;
            this._regionService = regionService;
            this._transportDestinationService = transportDestinationService;
            this._materialProductGroupService = materialProductGroupService;
            this._transportVehicleTypeService = transportVehicleTypeService;
            this._exportManager = exportManager;
        }

        #endregion

        #region List

        /// <summary>
        /// Has no permission check of its own, because it only forwards to List, which does the
        /// check.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        /// <summary>
        /// Renders the list page shell. The rows are not loaded here; the grid fetches them
        /// afterwards by posting to PromotionDataList.
        /// </summary>
        public ActionResult List()
        {
            //permission validation
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return AccessDeniedView();

            var model = new PromotionListModel();

            // The factory fills the list model before the view renders.
            this._promotionModelFactory.PreparePromotionListModel(model);

            return View(model);
        }

        /// <summary>
        /// AJAX endpoint for the grid. It receives the grid's paging command and the current search
        /// form, and returns one page of rows as JSON.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult PromotionDataList(GridCommand command, PromotionListModel model)
        {
            // The denial is returned as plain content text rather than the access-denied view. The
            // localized message gets the permission name as its format argument.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return Content(string.Format(this._localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManagePromotion)));

            // Stays null when no plate number was typed, which switches the plate filter off. A
            // typed plate that matches no vehicle gives an empty list, so the filter then removes
            // every row.
            IList<int> _transportVehicleIdList = null;

            if (!string.IsNullOrWhiteSpace(model.PlateNumberForSearch))
            {
                // The plate text is trimmed and upper-cased before the vehicle lookup, so input
                // such as " ab12 " is searched as "AB12".
                var _transportVehicleList = _transportVehicleService.GetAllTransportVehicles(null, null, null, null, model.PlateNumberForSearch.Trim().ToUpper());
                _transportVehicleIdList = _transportVehicleList.Select(w => w.Id).ToList();
            }

            // The filters below only narrow this query step by step. Paging happens afterwards in
            // GetAllPromotions.
            var records = _promotionService.Get();

            #region Filters

            if (_transportVehicleIdList != null)
            {
                records = records.Where(x => _transportVehicleIdList.Contains(x.TransportVehicleId.Value));
            }
            // Region, vehicle type, category and product group filters apply only to positive ids,
            // so a value of 0 (no choice) leaves the query unfiltered.
            if (model.RegionIdForSearch != null && model.RegionIdForSearch > 0)
            {
                records = records.Where(x => x.RegionId == model.RegionIdForSearch.Value);
            }
            if (model.TransportVehicleTypeIdForSearch != null && model.TransportVehicleTypeIdForSearch > 0)
            {
                records = records.Where(x => x.TransportVehicleTypeId == model.TransportVehicleTypeIdForSearch.Value);
            }
            if (model.TransportVehicleCategoryIdForSearch != null && model.TransportVehicleCategoryIdForSearch > 0)
            {
                records = records.Where(x => x.TransportVehicleCategoryId == model.TransportVehicleCategoryIdForSearch.Value);
            }
            if (model.MaterialProductGroupIdForSearch != null && model.MaterialProductGroupIdForSearch > 0)
            {
                records = records.Where(x => x.MaterialProductGroupId == model.MaterialProductGroupIdForSearch.Value);
            }
            // Validity bounds are inclusive. A promotion passes when its own from-date is on or
            // after the search start and its to-date is on or before the search end.
            if (model.ValidityFromDateForSearch.HasValue)
            {
                records = records.Where(x => x.ValidityFromDate >= model.ValidityFromDateForSearch.Value);
            }
            if (model.ValidityToDateForSearch.HasValue)
            {
                records = records.Where(x => x.ValidityToDate <= model.ValidityToDateForSearch.Value);
            }
            // Creation-date bounds are also inclusive on both ends, and each bound applies on its
            // own when only one of them is given.
            if (model.StartDateForCreatedDate.HasValue)
            {
                records = records.Where(x => x.CreatedOn >= model.StartDateForCreatedDate.Value);
            }
            if (model.EndDateForCreatedDate.HasValue)
            {
                records = records.Where(x => x.CreatedOn <= model.EndDateForCreatedDate.Value);
            }
            // This destination filter checks only for null, so a posted value of 0 also filters,
            // keeping only promotions whose destination equals 0.
            if (model.LoadingDestinationIdForSearch != null)
            {
                records = records.Where(x => x.TransportDestinationId == model.LoadingDestinationIdForSearch.Value);
            }
            // Rows flagged IsDeleted are excluded last, after the user filters.
            records = records.Where(a => a.IsDeleted == false);
            #endregion

            // Telerik grid pages start at 1, while the service takes a zero-based page index. For
            // example, page 3 with size 20 is requested as index 2.
            var pagedList = _promotionService.GetAllPromotions(records, command.Page - 1, command.PageSize);

            // Total carries the count of all matching rows, not the page size, so the grid can
            // draw its pager.
            var gridModel = new GridModel<PromotionModel>
            {
                Data = pagedList.Select(x => x.ToModel<Promotion, PromotionModel>()),
                Total = pagedList.TotalCount
            };

            return Json(gridModel);
        }

        #endregion List

        #region Create/Edit/Delete

        /// <summary>
        /// Shows an empty create form. The factory fills the lookup lists the view needs.
        /// </summary>
        public ActionResult Create()
        {
            //permission validation
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return AccessDeniedView();

            var model = new PromotionModel();

            this._promotionModelFactory.PreparePromotionModel(model);

            return View(model);
        }

        /// <summary>
        /// Handles both the save and the save-new buttons. Either way, a successful insert returns
        /// to the list.
        /// </summary>
        [HttpPost]
        [ParameterBasedOnFormNameAttribute("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(PromotionModel model, FormCollection form, bool continueNew)
        {
            //permission validation
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return AccessDeniedView();

            // On invalid input the factory refills the model before it is redisplayed, so the
            // form's lookup lists are there again.
            if (!ModelState.IsValid)
            {
                this._promotionModelFactory.PreparePromotionModel(model);
                return View(model);
            }

            // Rejects a promotion that names only a type, with vehicle, region, destination,
            // vehicle type, product group and category all at 0. At least one target is required.
            if (model.TransportVehicleId == 0 && model.RegionId == 0 && model.TransportDestinationId == 0 && model.TransportVehicleTypeId == 0 && model.MaterialProductGroupId == 0 && model.TransportVehicleCategoryId == 0)
            {
                ModelState.AddModelError("", this._localizationService.GetResource("Web.Promotion.Errors.OnlyPromotionTypeSpecified"));
                this._promotionModelFactory.PreparePromotionModel(model);
                return View(model);
            }

            #region Find Existing Promotion

            // First duplicate rule: the same promotion type already exists for the same vehicle.
            // The query does not exclude rows flagged IsDeleted, so those also block a new insert.
            var _findExistingPromotion = this._promotionService.Get(x => x.PromotionTypeId == model.PromotionTypeId && x.TransportVehicleId == model.TransportVehicleId).FirstOrDefault();
            if (_findExistingPromotion != null)
            {
                ModelState.AddModelError("", this._localizationService.GetResource("Web.Promotion.Errors.PromotionAlreadyCreated"));
                this._promotionModelFactory.PreparePromotionModel(model);
                return View(model);
            }
            // Second duplicate rule: any promotion, of any type, with the same region,
            // destination, vehicle type and product group combination blocks the insert.
            _findExistingPromotion = this._promotionService.Get(x => x.RegionId == model.RegionId && x.TransportDestinationId == model.TransportDestinationId && x.TransportVehicleTypeId == model.TransportVehicleTypeId && x.MaterialProductGroupId == model.MaterialProductGroupId).FirstOrDefault();
            if (_findExistingPromotion != null)
            {
                ModelState.AddModelError("", this._localizationService.GetResource("Web.Promotion.Errors.PromotionAlreadyCreated"));
                this._promotionModelFactory.PreparePromotionModel(model);
                return View(model);
            }

            #endregion

            // Reset before the check. The check only assigns fields whose model id is positive, so
            // without the reset a field could keep a value from an earlier call instead of null.
            this._transportVehicleId = null;
            this._regionId = null;
            this._transportDestinationId = null;
            this._transportVehicleTypeId = null;
            this._materialProductGroupId = null;

            // On failure the check has already added the model error, so this branch only refills
            // and redisplays the form.
            if (!CheckDatabaseExistingForPromotion(model))
            {
                this._promotionModelFactory.PreparePromotionModel(model);
                return View(model);
            }

            var _data = new Promotion();

            // A resolved vehicle makes the promotion vehicle-specific. The new entity then gets
            // only the vehicle id, even if region, destination, type or group were also chosen.
            if (this._transportVehicleId != null)
            {
                _data.TransportVehicleId = this._transportVehicleId;
            }
            else
            {
                _data.RegionId = this._regionId;
                _data.TransportDestinationId = this._transportDestinationId;
                _data.TransportVehicleTypeId = this._transportVehicleTypeId;
                _data.MaterialProductGroupId = this._materialProductGroupId;
            }

            _data.PromotionTypeId = model.PromotionTypeId;

            // The category is copied only when positive. With 0 the new entity keeps its default
            // value for that property.
            if (model.TransportVehicleCategoryId > 0)
            {
                _data.TransportVehicleCategoryId = model.TransportVehicleCategoryId;
            }

            _data.ValidityFromDate = model.ValidityFromDate;
            _data.ValidityToDate = model.ValidityToDate;
            _data.PromotionAmount = model.PromotionAmount;
            _data.PromotionLowerBound = model.PromotionLowerBound;
            _data.PromotionGivenCount = model.PromotionGivenCount;
            // The creator is the user of the current work context. The timestamp is server local
            // time, from DateTime.Now.
            _data.CreadtedByUserId = this._workContext.CurrentUser.Id;
            _data.CreatedOn = DateTime.Now;

            // The activity log entry is written after the insert and references _data.Id. The
            // success message reuses the activity log resource text.
            this._promotionService.InsertPromotion(_data);
            _userActivityService.InsertActivity(SystemActivityLogTypes.PromotionInsert.SystemKeyword,
            this._localizationService.GetResource("ActivityLog.Promotion.Insert"), _data.Id);
            SuccessNotification(this._localizationService.GetResource("ActivityLog.Promotion.Insert"), true);
            return RedirectToAction("List");
        }

        /// <summary>
        /// Loads a promotion by id for editing. When it is not found, an error notification is
        /// shown and the user is sent back to the list.
        /// </summary>
        public ActionResult Edit(int id)
        {
            //permission validation
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return AccessDeniedView();

            var _findExistingPromotion = this._promotionService.Get(x => x.Id == id).FirstOrDefault();

            if (_findExistingPromotion == null)
            {
                ErrorNotification(this._localizationService.GetResource("Web.Promotion.Errors.PromotionNotFound"), true);
                return RedirectToAction("List");
            }

            // The entity is mapped to the model first, and the factory then fills the lookup lists
            // around those values.
            var model = _findExistingPromotion.ToModel<Promotion, PromotionModel>();

            this._promotionModelFactory.PreparePromotionModel(model);

            // When a destination is set, the destination list the factory prepared is replaced.
            // The new list contains only the destinations of the promotion's region, or all
            // destinations when the region is null, with the current destination marked as
            // selected.
            if (model.TransportDestinationId > 0)
            {
                model.AvailableTransportDestinations = _transportDestinationService.GetAllTransportDestinations(
           regionIds: _findExistingPromotion.RegionId == null ? null : new int[1] { _findExistingPromotion.RegionId.Value })
               .Select(x => new SelectListItem
               {
                   Text = x.DestinationName,
                   Value = x.Id.ToString(),
                   Selected = x.Id == model.TransportDestinationId
               })
               .ToList();
                // Deafult selected value
                model.AvailableTransportDestinations.Insert(0, new SelectListItem { Selected = true, Text = this._localizationService.GetResource("Web.Common.Choose"), Value = "0" });
            }

            // The "Choose" placeholder with value "0" is inserted above the destinations so the
            // dropdown has an empty option.
            return View(model);
        }

        /// <summary>
        /// Applies an edited promotion. It uses the same target rules as Create but does not run
        /// Create's two duplicate lookups.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(PromotionModel model)
        {
            //permission validation
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return AccessDeniedView();

            if (!ModelState.IsValid)
            {
                this._promotionModelFactory.PreparePromotionModel(model);
                return View(model);
            }

            // Reloads the stored entity by id. The posted model is never saved directly; its
            // values are copied onto this entity.
            var _source = this._promotionService.GetAllPromotions(x => x.Id == model.Id).FirstOrDefault();

            // A missing promotion and one flagged IsDeleted are both treated as not found.
            if ((_source == null || _source.IsDeleted))
            {
                ErrorNotification(this._localizationService.GetResource("Web.Promotion.Errors.PromotionNotFound"), true);
                return RedirectToAction("List", "Promotion");
            }

            // Same rule as in Create: a promotion must name at least one target besides its type.
            if (model.TransportVehicleId == 0 && model.RegionId == 0 && model.TransportDestinationId == 0 && model.TransportVehicleTypeId == 0 && model.MaterialProductGroupId == 0 && model.TransportVehicleCategoryId == 0)
            {
                ModelState.AddModelError("", this._localizationService.GetResource("Web.Promotion.Errors.OnlyPromotionTypeSpecified"));
                this._promotionModelFactory.PreparePromotionModel(model);
                return View(model);
            }

            // Same reset as in Create, so stale ids cannot leak into the update.
            this._transportVehicleId = null;
            this._regionId = null;
            this._transportDestinationId = null;
            this._transportVehicleTypeId = null;
            this._materialProductGroupId = null;

            // Any id that points to a missing entity stops the update, with the error already in
            // ModelState.
            if (!CheckDatabaseExistingForPromotion(model))
            {
                this._promotionModelFactory.PreparePromotionModel(model);
                return View(model);
            }

            // Same precedence as in Create: with a vehicle id the promotion is bound to the vehicle
            // alone, so the region, destination, type and group it had are cleared.
            if (this._transportVehicleId != null)
            {
                _source.TransportVehicleId = this._transportVehicleId;
                _source.RegionId = null;
                _source.TransportDestinationId = null;
                _source.TransportVehicleTypeId = null;
                _source.MaterialProductGroupId = null;
            }
            else
            {
                _source.TransportVehicleId = null;
                _source.RegionId = this._regionId;
                _source.TransportDestinationId = this._transportDestinationId;
                _source.TransportVehicleTypeId = this._transportVehicleTypeId;
                _source.MaterialProductGroupId = this._materialProductGroupId;
            }

            // Unlike the target ids, the type, dates and amounts are always overwritten with the
            // posted values.
            _source.PromotionTypeId = model.PromotionTypeId;

            // A category of 0 leaves the stored category unchanged. This lets the edit form add or
            // change a category, but not clear it.
            if (model.TransportVehicleCategoryId > 0)
            {
                _source.TransportVehicleCategoryId = model.TransportVehicleCategoryId;
            }


            _source.ValidityFromDate = model.ValidityFromDate;
            _source.ValidityToDate = model.ValidityToDate;
            _source.PromotionAmount = model.PromotionAmount;
            _source.PromotionLowerBound = model.PromotionLowerBound;
            _source.PromotionGivenCount = model.PromotionGivenCount;
            // Records the editor and the time of the update in server local time. The creator
            // fields are left untouched.
            _source.LastUpdatedByUserId = _workContext.CurrentUser.Id;
            _source.UpdatedOn = DateTime.Now;

            // The update is saved first, then logged with the promotion id, and then the success
            // notification is queued.
            this._promotionService.UpdatePromotion(_source);
            _userActivityService.InsertActivity(SystemActivityLogTypes.PromotionUpdate.SystemKeyword,
            this._localizationService.GetResource("ActivityLog.Promotion.Update"), _source.Id);
            SuccessNotification(this._localizationService.GetResource("Web.Promotion.Update"), true);

            return RedirectToAction("List", "Promotion");
        }
        /// <summary>
        /// Checks that every positive id in the model points to an existing entity, in the order
        /// vehicle, region, destination, vehicle type, product group. The first missing one adds a
        /// model error and returns false, leaving later fields unassigned. Found ids are stored in
        /// the instance fields; ids of 0 or less are skipped and their fields are left as the
        /// caller set them. The category is not checked here. For example, vehicle 5 found but
        /// region 9 missing returns false with _transportVehicleId already set to 5.
        /// </summary>
        private bool CheckDatabaseExistingForPromotion(PromotionModel model)
        {
            if (model.TransportVehicleId > 0)
            {
                var _transportVehicle = _transportVehicleService.GetTransportVehicleById(model.TransportVehicleId);

                if (_transportVehicle == null)
                {
                    ModelState.AddModelError("", this._localizationService.GetResource("Web.TransportVehicle.Errors.TransportVehicleNotFound"));
                    return false;
                }
                // The id is taken from the loaded entity rather than from the model, so the field
                // only ever holds an id that was found.
                this._transportVehicleId = _transportVehicle.Id;
            }
            if (model.RegionId > 0)
            {
                var _region = _regionService.GetRegionById(model.RegionId);

                if (_region == null)
                {
                    ModelState.AddModelError("", this._localizationService.GetResource("Web.Region.Error.RegionNotFound"));
                    return false;
                }
                this._regionId = _region.Id;
            }
            if (model.TransportDestinationId > 0)
            {
                var _transportDestination = _transportDestinationService.GetTransportDestinationById(model.TransportDestinationId);

                if (_transportDestination == null)
                {
                    ModelState.AddModelError("", this._localizationService.GetResource("Web.TransportDestionations.Errors.TransportDestinationNotFound"));
                    return false;
                }
                this._transportDestinationId = _transportDestination.Id;
            }
            if (model.TransportVehicleTypeId > 0)
            {
                var _transportVehicleType = _transportVehicleTypeService.GetTransportVehicleTypeById(model.TransportVehicleTypeId);

                if (_transportVehicleType == null)
                {
                    ModelState.AddModelError("", this._localizationService.GetResource("Web.TransportVehicleType.Errors.TransportVehicleTypeNotFound"));
                    return false;
                }
                this._transportVehicleTypeId = _transportVehicleType.Id;
            }
            if (model.MaterialProductGroupId > 0)
            {
                // Product groups are looked up through a predicate query and its first match, not
                // through a by-id getter like the other lookups.
                var _materialProductGroup = this._materialProductGroupService.Get(x => x.Id == model.MaterialProductGroupId).FirstOrDefault();

                if (_materialProductGroup == null)
                {
                    ModelState.AddModelError("", this._localizationService.GetResource("Web.MaterialProductGroup.Error.MaterialProductGroupNotFound"));
                    return false;
                }
                this._materialProductGroupId = _materialProductGroup.Id;
            }

            return true;
        }

        /// <summary>
        /// Deletes a promotion from a grid row. Both the success path and the not-found path return
        /// the refreshed grid page, using the same paging command and search filters.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult PromotionDelete(GridCommand command, int id, PromotionListModel listModel)
        {
            //permission validation
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return AccessDeniedView();

            // The lookup does not filter on IsDeleted, so a promotion already flagged as deleted
            // is still found here.
            var _promotion = this._promotionService.Get(x => x.Id == id).FirstOrDefault();

            if (_promotion == null)
            {
                ErrorNotification(this._localizationService.GetResource("Web.Promotion.IdNotFound"), true);
                return PromotionDataList(command, listModel);
            }

            // DeletePromotion is called with false as its second argument. The list then hides the
            // promotion through the IsDeleted filter in PromotionDataList.
            _promotionService.DeletePromotion(_promotion, false);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.PromotionDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.Promotion.Delete"), _promotion);
            // The activity entry above is given the promotion entity itself as its reference,
            // whereas Create and Edit pass the id.
            SuccessNotification(this._localizationService.GetResource("Web.Promotion.Delete.Success"), true);

            return PromotionDataList(command, listModel);
        }

        /// <summary>
        /// Answers a post to List only when the form contains the export button named
        /// exportexcel-all. Other posts to List do not reach this action.
        /// </summary>
        [HttpPost, ActionName("List")]
        [FormValueRequired("exportexcel-all")]
        [ValidateInput(false)]
        public ActionResult ExportExcelAll(PromotionListModel model)
        {
            // Denial is reported as plain text, the same way as in PromotionDataList.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManagePromotion))
                return Content(string.Format(this._localizationService.GetResource("Web.Common.NoAccess"), nameof(StandardPermissionProvider.ManagePromotion)));

            // From here to the end of the filters, the code repeats PromotionDataList's filters
            // step for step. A change to one copy has to be made in the other, or the export will
            // not match the grid.
            IList<int> _transportVehicleIdList = null;

            if (!string.IsNullOrWhiteSpace(model.PlateNumberForSearch))
            {
                var _transportVehicleList = _transportVehicleService.GetAllTransportVehicles(null, null, null, null, model.PlateNumberForSearch.Trim().ToUpper());
                _transportVehicleIdList = _transportVehicleList.Select(w => w.Id).ToList();
            }

            var records = _promotionService.Get();

            #region Filters

            if (_transportVehicleIdList != null)
            {
                records = records.Where(x => _transportVehicleIdList.Contains(x.TransportVehicleId.Value));
            }
            if (model.RegionIdForSearch != null && model.RegionIdForSearch > 0)
            {
                records = records.Where(x => x.RegionId == model.RegionIdForSearch.Value);
            }
            if (model.TransportVehicleTypeIdForSearch != null && model.TransportVehicleTypeIdForSearch > 0)
            {
                records = records.Where(x => x.TransportVehicleTypeId == model.TransportVehicleTypeIdForSearch.Value);
            }
            if (model.TransportVehicleCategoryIdForSearch != null && model.TransportVehicleCategoryIdForSearch > 0)
            {
                records = records.Where(x => x.TransportVehicleCategoryId == model.TransportVehicleCategoryIdForSearch.Value);
            }
            if (model.MaterialProductGroupIdForSearch != null && model.MaterialProductGroupIdForSearch > 0)
            {
                records = records.Where(x => x.MaterialProductGroupId == model.MaterialProductGroupIdForSearch.Value);
            }
            if (model.ValidityFromDateForSearch.HasValue)
            {
                records = records.Where(x => x.ValidityFromDate >= model.ValidityFromDateForSearch.Value);
            }
            if (model.ValidityToDateForSearch.HasValue)
            {
                records = records.Where(x => x.ValidityToDate <= model.ValidityToDateForSearch.Value);
            }
            if (model.StartDateForCreatedDate.HasValue)
            {
                records = records.Where(x => x.CreatedOn >= model.StartDateForCreatedDate.Value);
            }
            if (model.EndDateForCreatedDate.HasValue)
            {
                records = records.Where(x => x.CreatedOn <= model.EndDateForCreatedDate.Value);
            }
            if (model.LoadingDestinationIdForSearch != null)
            {
                records = records.Where(x => x.TransportDestinationId == model.LoadingDestinationIdForSearch.Value);
            }
            records = records.Where(a => a.IsDeleted == false);
            #endregion

            // Page index 0 with size Int32.MaxValue fetches every matching row in one page, so the
            // export ignores the grid's paging.
            var promotions = _promotionService.GetAllPromotions(records, 0, Int32.MaxValue).ToList();

            try
            {
                var bytes = _exportManager.ExportPromotionsToXlsx(promotions);
                // The file name is the localized promotions label, a space, the current short date
                // in the server culture, and the .xlsx extension. The content type comes from the
                // MIME map for that extension.
                return File(bytes, MimeTypeMap.GetMimeType(".xlsx"), this._localizationService.GetResource("Web.Promotions") + " " + DateTime.Now.ToShortDateString() + ".xlsx"); ;
            }
            catch (Exception exc)
            {
                // If the export throws, the exception is reported as an error notification and the
                // user is sent back to the list page instead of getting a broken download.
                ErrorNotification(exc, true, true);
                return RedirectToAction("List");
            }
        }
        #endregion

    }
}
