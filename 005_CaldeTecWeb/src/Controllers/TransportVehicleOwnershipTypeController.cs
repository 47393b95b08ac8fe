/*
 * Serves the admin list page and the grid endpoints for vehicle ownership types. List renders only
 * an empty filter model, and the grid then posts to TransportVehicleOwnershipTypeDataList to fetch
 * filtered, paged rows as JSON. The insert, update and delete grid actions each call the service,
 * write a user activity entry and queue a notification. Each then ends by calling
 * TransportVehicleOwnershipTypeDataList with the posted list model, so the grid receives a
 * refreshed page in the same response. Every action first checks the
 * ManageTransportVehicleOwnershipTypes permission, and the current user from the work context
 * stamps creator and updater ids.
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
    public class TransportVehicleOwnershipTypeController : BaseSystemController
    {
        /// <summary>
        /// The constructor fills these injected services once, and they are readonly, so every
        /// action of a request uses the same instances.
        /// </summary>
        private readonly ITransportVehicleOwnershipTypeService _transportVehicleOwnershipTypeService;
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly IUserActivityService _userActivityService;
        public TransportVehicleOwnershipTypeController(
            ITransportVehicleOwnershipTypeService transportVehicleOwnershipTypeService,
            IPermissionService permissionService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            IUserActivityService userActivityService)
        {
            this._transportVehicleOwnershipTypeService = transportVehicleOwnershipTypeService;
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
        // GET: TransportVehicleOwnershipType List
        public ActionResult List()
        {
            // The view gets no rows here; the grid loads its data afterwards through a separate
            // post to TransportVehicleOwnershipTypeDataList.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleOwnershipTypes))
            {
                return AccessDeniedView();
            }
            TransportVehicleOwnershipTypeListModel model = new TransportVehicleOwnershipTypeListModel();
            return View(model);
        }

        #region Kendo Grid Methods
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleOwnershipTypeDataList(GridCommand command, TransportVehicleOwnershipTypeListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleOwnershipTypes))
            {

                // A grid request gets plain text content rather than the access-denied view; the
                // permission name fills the placeholder in the localized message.
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageTransportVehicleOwnershipTypes"));
            }

            // Get() returns an IQueryable, so the name filter below is composed into the query
            // before paging happens in the service.
            IQueryable<TransportVehicleOwnershipType> query = _transportVehicleOwnershipTypeService.Get();
            if (!string.IsNullOrWhiteSpace(model.SearchName))
            {
                // The match is a case-insensitive substring test with the search term trimmed, so
                // " lease " matches "Leased vehicle"; a blank or whitespace-only term skips
                // filtering and lists everything.
                query = query.Where(x => x.OwnershipTypeName.ToLower().Contains(model.SearchName.Trim().ToLower()));
            }

            // The grid's page number minus one is passed as the page index, so grid page 3 with
            // size 10 is sent as index 2 with size 10.
            var transportVehicleOwnershipTypeList = _transportVehicleOwnershipTypeService.GetAllTransportVehicleOwnershipTypes(
          query,
          command.Page - 1,
          command.PageSize);
            // OrderBy runs on the already fetched page, so it orders only those rows; Total
            // carries TotalCount so the grid can size its pager over all matches.
            var gridModel = new GridModel<TransportVehicleOwnershipTypeModel>
            {
                Data = transportVehicleOwnershipTypeList.OrderBy(x => x.Id).Select(x =>
                {
                    return x.ToModel<TransportVehicleOwnershipType, TransportVehicleOwnershipTypeModel>();

                }),
                Total = transportVehicleOwnershipTypeList.TotalCount
            };

            return Json(gridModel);
        }
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleOwnershipTypeDataInsert(GridCommand command, TransportVehicleOwnershipTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleOwnershipTypes))
            {
                return AccessDeniedView();
            }
            if (ModelState.IsValid)
            {
                // A new entity is mapped from the posted model, and its creator is taken from the
                // signed-in user rather than from the posted data.
                var entity = model.ToEntity<TransportVehicleOwnershipTypeModel, TransportVehicleOwnershipType>();
                entity.CreatedByUserId = _workContext.CurrentUser.Id;
                _transportVehicleOwnershipTypeService.InsertTransportVehicleOwnershipType(entity);
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleOwnershipTypeInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleOwnershipType.Insert"), entity.OwnershipTypeName);
                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleOwnershipType.Insert.Success"), true);
            }
            // This runs even when validation fails; in that case nothing is saved and the grid
            // simply gets the current page back.
            return TransportVehicleOwnershipTypeDataList(command, model.ListModel);
        }
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleOwnershipTypeDataUpdate(GridCommand command, TransportVehicleOwnershipTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleOwnershipTypes))
            {
                return AccessDeniedView();
            }

            // The stored row is loaded first, so an id that no longer exists produces a
            // notification and an unchanged list instead of an insert.
            var transportVehicleOwnershipType = _transportVehicleOwnershipTypeService.Get(x => x.Id == model.Id).FirstOrDefault();
            if (transportVehicleOwnershipType == null)
            {
                ErrorNotification("Web.TransportVehicleOwnershipType.Errors.NotFound", true);
                return TransportVehicleOwnershipTypeDataList(command, model.ListModel);
            }
            if (ModelState.IsValid)
            {
                // This ToEntity overload writes the posted values onto the loaded entity instead
                // of creating a new one, so the row keeps its identity.
                transportVehicleOwnershipType = model.ToEntity(transportVehicleOwnershipType);
                transportVehicleOwnershipType.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _transportVehicleOwnershipTypeService.UpdateTransportVehicleOwnershipType(transportVehicleOwnershipType);
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleOwnershipTypeUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleOwnershipType.Update"), transportVehicleOwnershipType.Id);
                SuccessNotification(_localizationService.GetResource("Web.TransportVehicleOwnershipType.Success.EntityUpdatedSuccessfully"), true);
            }
            return TransportVehicleOwnershipTypeDataList(command, model.ListModel);

        }
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportVehicleOwnershipTypeDataDelete(GridCommand command, int id, TransportVehicleOwnershipTypeListModel listModel)
        {

            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportVehicleOwnershipTypes))
            {
                return AccessDeniedView();
            }
            TransportVehicleOwnershipType transportVehicleOwnershipType = _transportVehicleOwnershipTypeService.Get(x => x.Id == id).FirstOrDefault();
            if (transportVehicleOwnershipType == null)
            {
                ErrorNotification("Web.TransportVehicleOwnershipType.Errors.NotFound", true);
                return TransportVehicleOwnershipTypeDataList(command, listModel);
            }
            // The name is read before the delete call so the activity entry can still show it
            // whatever state the entity is in afterwards.
            var ownershipTypeName = transportVehicleOwnershipType.OwnershipTypeName;
            _transportVehicleOwnershipTypeService.DeleteTransportVehicleOwnershipType(transportVehicleOwnershipType, false);
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportVehicleOwnershipTypeUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportVehicleOwnershipType.Delete"), ownershipTypeName);
            SuccessNotification(_localizationService.GetResource("Web.TransportVehicleOwnershipType.Delete.Success"), true);
            return TransportVehicleOwnershipTypeDataList(command, listModel);
        }
        #endregion
    }
}
