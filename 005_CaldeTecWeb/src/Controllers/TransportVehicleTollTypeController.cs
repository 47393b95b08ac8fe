/*
 * Serves admin pages for vehicle toll types. A grid list is filtered by name and creation date,
 * and separate Create and Edit form pages handle saving, unlike the inline grid editing used for
 * ownership types. Each action first checks the ManageTransportVehicleTollTypes permission. The
 * form actions reload the stored entity, refuse missing or soft-deleted rows with a notification
 * and a redirect to List, and stamp the current user's id. Service exceptions during a save become
 * a generic error notification. Only successful saves produce a success notification and a user
 * activity entry.
 */
namespace CaldeTec.Web.Controllers
{
    using System.Linq;
    using CaldeTec.Core;
    using CaldeTec.Core.Domain.TransportVehicles;
    using CaldeTec.Services.Localization;
    using CaldeTec.Services.Security;
    using CaldeTec.Services.TransportVehicles.Abstract;
    using CaldeTec.Web.Models.TransportVehicles;
    using Telerik.Web.Mvc;
    using System;
    using System.Web.Mvc;
    using CaldeTec.Services.Logging;
    using CaldeTec.Core.Domain.Logging;
    using CaldeTec.Web.Framework.Controllers;
    public class TransportVehicleTollTypeController : BaseSystemController
    {
        private readonly ITransportVehicleTollTypeService _transportVehicleTollTypeService;
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly IUserActivityService _userActivityService;
        public TransportVehicleTollTypeController(
            ITransportVehicleTollTypeService transportVehicleTollTypeService,
            IPermissionService permissionService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            IUserActivityService userActivityService)
        {
            this._transportVehicleTollTypeService = transportVehicleTollTypeService;
            this._permissionService = permissionService;
            this._localizationService = localizationService;
            this._workContext = workContext;
            this._userActivityService = userActivityService;
        }

        /// <summary>
        /// Sends the controller's root URL to the List page.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }
        // GET: TransportVehicleTollType List
        public ActionResult List()
        {
            // List renders only an empty filter model; the rows are fetched later by the grid
            // through TransportVehicleTollTypeDataList.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleTollTypes))
            {
                return AccessDeniedView();
            }
            TransportVehicleTollTypeListModel model = new TransportVehicleTollTypeListModel();
            return View(model);
        }

        #region Kendo Grid Methods
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleTollTypeDataList(GridCommand command, TransportVehicleTollTypeListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleTollTypes))
            {
                // A grid request gets plain text content rather than the access-denied view.
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportVehicleTollTypes"));
            }

            IQueryable<TransportVehicleTollType> query = _transportVehicleTollTypeService.Get();
            if (!string.IsNullOrWhiteSpace(model.SearchName))
            {
                // Case-insensitive substring match on the trimmed term; a blank term adds no
                // filter.
                query = query.Where(x => x.TollTypeName.ToLower().Contains(model.SearchName.Trim().ToLower()));
            }

            // The range is inclusive at SearchDateFrom and exclusive at SearchDateTo, so a row
            // created exactly at SearchDateTo is left out. Either bound may be given alone.
            if (model.SearchDateFrom.HasValue)
            {
                query = query.Where(x => x.CreatedOn >= model.SearchDateFrom);
            }
            if (model.SearchDateTo.HasValue)
            {
                query = query.Where(x => x.CreatedOn < model.SearchDateTo);
            }

            // The grid's page number minus one is passed as the page index, so grid page 1 is sent
            // as index 0.
            var transportVehicleTollTypeList = _transportVehicleTollTypeService.GetAllTransportVehicleTollTypes(
          query,
          command.Page - 1,
          command.PageSize);
            // The lambda below captures this counter, so OrderNumber restarts at 1 for each
            // request. Page 2 of a grid also shows 1, 2, 3… rather than positions in the full
            // result.
            int _index = 0;
            var gridModel = new GridModel<TransportVehicleTollTypeModel>
            {
                Data = transportVehicleTollTypeList.OrderBy(x => x.Id).Select(x =>
                {
                    var tollTypeModel = x.ToModel<TransportVehicleTollType, TransportVehicleTollTypeModel>();
                    tollTypeModel.OrderNumber = ++_index;
                    return tollTypeModel;

                }),
                Total = transportVehicleTollTypeList.TotalCount
            };

            return Json(gridModel);
        }
        #endregion
        /// <summary>
        /// A missing row and a soft-deleted row (IsDeleted) both send the user back to List with a
        /// notification instead of opening the form.
        /// </summary>
        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleTollTypes))
                return AccessDeniedView();

            var transportVehicleTollType = _transportVehicleTollTypeService.Get(x => x.Id == id).FirstOrDefault();
            if (transportVehicleTollType == null)
            {
                ErrorNotification("Web.TransportVehicleTollType.Errors.NotFound", true);
                return RedirectToAction("List");
            }
            if (transportVehicleTollType.IsDeleted)
            {
                ErrorNotification("Web.TransportVehicleTollType.Errors.UnprocessableEntity.EntityAlreadyDeleted", true);
                return RedirectToAction("List");
            }
            var model = transportVehicleTollType.ToModel<TransportVehicleTollType, TransportVehicleTollTypeModel>();
            return View(model);
        }
        /// <summary>
        /// The ParameterBasedOnFormName attribute supplies continueEditing from the save-continue
        /// form name, which chooses between staying on the form and returning to the read-only
        /// result below.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]

        public ActionResult Edit(TransportVehicleTollTypeModel model, bool continueEditing)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleTollTypes))
                return AccessDeniedView();

            // The entity is reloaded rather than trusted from the post, so a row deleted since the
            // form was opened is rejected before any change is applied.
            var transportVehicleTollType = _transportVehicleTollTypeService.Get(x => x.Id == model.Id).FirstOrDefault();
            if (transportVehicleTollType == null)
            {
                ErrorNotification("Web.TransportVehicleTollType.Errors.NotFound", true);
                return RedirectToAction("List");
            }
            if (transportVehicleTollType.IsDeleted)
            {
                ErrorNotification("Web.TransportVehicleTollType.Errors.UnprocessableEntity.EntityAlreadyDeleted", true);
                return RedirectToAction("List");
            }

            // On invalid input the form is shown again with the posted values and validation
            // messages; nothing is written.
            if (!ModelState.IsValid)
            {
                return View(model);
            }
            // Only the trimmed name comes from the post; every other field keeps its stored value.
            // UpdatedDate uses server local time.
            transportVehicleTollType.TollTypeName = model.TollTypeName.Trim();
            transportVehicleTollType.UpdatedDate = DateTime.Now;
            transportVehicleTollType.LastUpdatedByUserId = _workContext.CurrentUser.Id;
            // If the service throws, the user is sent to List with a generic error, and neither
            // the success notification nor the activity entry is written.
            try
            {
                _transportVehicleTollTypeService.UpdateTransportVehicleTollType(transportVehicleTollType);
            }
            catch (Exception)
            {
                ErrorNotification("Web.Errors.InternalServerError", true);
                return RedirectToAction("List");
            }


            SuccessNotification(_localizationService.GetResource("Web.TransportVehicleTollType.Success.EntityUpdatedSuccessfully"), true);
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTollTypeUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleTollType.Update"), transportVehicleTollType.Id);
            // Continuing redirects to the GET Edit action, which reloads the saved entity;
            // otherwise the Edit view is rendered from the entity as saved.
            if (continueEditing)
            {
                SaveSelectedTabIndex(null, true);
                return RedirectToAction("Edit", new { id = model.Id });
            }
            return View(transportVehicleTollType.ToModel<TransportVehicleTollType, TransportVehicleTollTypeModel>());

        }
        /// <summary>
        /// Shows the create form with an empty model.
        /// </summary>
        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleTollTypes))
            {
                return AccessDeniedView();
            }
            TransportVehicleTollTypeModel model = new TransportVehicleTollTypeModel();
            return View(model);
        }

        [HttpPost]
        public ActionResult Create(TransportVehicleTollTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleTollTypes))
            {
                return AccessDeniedView();
            }
            // On invalid input the form is redisplayed with the posted values; no entity is
            // created.
            if (!ModelState.IsValid)
            {
                return View(model);
            }
            // CreatedOn is set on the server here, and it is the field the list's date-range
            // filter compares against.
            var entity = model.ToEntity<TransportVehicleTollTypeModel, TransportVehicleTollType>();
            entity.CreatedByUserId = _workContext.CurrentUser.Id;
            entity.CreatedOn = DateTime.Now;
            try
            {
                _transportVehicleTollTypeService.InsertTransportVehicleTollType(entity);
            }
            catch (Exception)
            {
                ErrorNotification("Web.Errors.InternalServerError", true);
                return RedirectToAction("List");
            }
            SuccessNotification(_localizationService.GetResource("Web.TransportVehicleTollType.Insert.Success"), true);
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleTollTypeInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleTollType.Insert"), entity.TollTypeName);
            // After a successful insert the user returns to the list, where the grid fetches the
            // new row.
            return RedirectToAction("List");
        }
    }
}
