/*
 * Backs the admin grid for transport destination types and a JSON option list for dropdowns. List
 * renders the page, and the Telerik grid then posts to the list, insert, update and delete
 * actions, each of which checks the ManageTransportDestinationTypes permission first. Insert,
 * update and delete write through the service, stamp the current user's Id, log an activity and
 * queue a success notification for the next request. They then reply by calling
 * TransportDestinationTypeList directly, so the grid always gets back a fresh page of JSON rather
 * than a redirect.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Web.Models.TransportDestinationTypes;
using CaldeTec.Core.Domain.Logging;

namespace CaldeTec.Web.Controllers
{
    public class TransportDestinationTypeController : BaseSystemController
    {
        #region Fields

        private readonly ITransportDestinationTypeService _transportDestinationTypeService;
        /// <summary>
        /// Supplies the current user whose Id is stamped as CreatedByUserId or LastUpdatedByUserId
        /// on insert, update and delete.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly IPermissionService _permissionService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Constructors

        public TransportDestinationTypeController(ITransportDestinationTypeService transportDestinationTypeService, IWorkContext workContext, IPermissionService permissionService,
            IUserActivityService userActivityService, ILocalizationService localizationService)
        {
            this._transportDestinationTypeService = transportDestinationTypeService;
            this._workContext = workContext;
            this._permissionService = permissionService;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
        }

        #endregion

        #region Transport Destination Type

        //list
        public ActionResult Index()
        {
            // Sends both the Index and List URLs to the same page.
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            // A full page request gets the access-denied view here, while the grid actions below
            // throw UnauthorizedAccessException instead.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationTypes))
            {
                return AccessDeniedView();
            }

            // The model carries SearchDestinationTypeName, which the grid posts back to
            // TransportDestinationTypeList as its filter.
            var model = new TransportDestinationTypeListModel();
            return View(model);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationTypeList(GridCommand command, TransportDestinationTypeListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationTypes))
                throw new UnauthorizedAccessException("ManageTransportDestinationTypes");

            // Telerik pages are 1-based and the service takes a 0-based index, so Page 3 with
            // PageSize 10 becomes pageIndex 2 and returns rows 21–30 of the filtered set.
            var ltDestinations = _transportDestinationTypeService.GetTransportDestinationTypes(destinationTypeName: model.SearchDestinationTypeName, pageIndex: command.Page - 1, pageSize: command.PageSize);
            // Total is the service's TotalCount for the whole filtered set, not the size of this
            // page, so the grid pager can show every page.
            var gridModel = new GridModel<TransportDestinationTypeModel>
            {
                Data = ltDestinations.Select(x =>
                {
                    return x.ToModel();
                }),
                Total = ltDestinations.TotalCount
            };
            return Json(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationTypeInsert(GridCommand command, TransportDestinationTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationTypes))
                throw new UnauthorizedAccessException("ManageTransportDestinationTypes");

            // On an invalid model nothing is saved and no notification is queued, but the grid
            // still gets a refreshed page.
            if (ModelState.IsValid)
            {
                var transportDestinationType = model.ToEntity();
                transportDestinationType.CreatedByUserId = _workContext.CurrentUser.Id;

                _transportDestinationTypeService.InsertTransportDestinationType(transportDestinationType);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationTypeInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportDestinationType.Insert"), transportDestinationType.DestinationTypeName);
                SuccessNotification(_localizationService.GetResource("Web.TransportDestinationType.Insert.Success"), persistForTheNextRequest: true);
            }
            // A new, empty list model means the returned grid page is unfiltered, whatever search
            // term the grid had.
            TransportDestinationTypeListModel requestModel = new TransportDestinationTypeListModel();
            return TransportDestinationTypeList(command, requestModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationTypeUpdate(GridCommand command, TransportDestinationTypeModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationTypes))
                throw new UnauthorizedAccessException("ManageTransportDestinationTypes");

            // The lookup runs before validation, so an unknown Id throws even when the posted
            // model is also invalid.
            var transportDestinationType = _transportDestinationTypeService.GetTransportDestinationTypeById(model.Id);
            if (transportDestinationType == null)
                throw new ArgumentException(_localizationService.GetResource("Web.TransportDestinationTypes.IdNotFound"));
            if (ModelState.IsValid)
            {
                // Maps the posted values onto the loaded entity, so UpdateTransportDestinationType
                // receives the existing record.
                transportDestinationType = model.ToEntity(transportDestinationType);
                transportDestinationType.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                _transportDestinationTypeService.UpdateTransportDestinationType(transportDestinationType);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationTypeUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportDestinationType.Update"), transportDestinationType.Id, transportDestinationType.DestinationTypeName);
                SuccessNotification(_localizationService.GetResource("Web.TransportDestinationType.Update.Success"), persistForTheNextRequest: true);
            }
            TransportDestinationTypeListModel requestModel = new TransportDestinationTypeListModel();
            return TransportDestinationTypeList(command, requestModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationTypeDelete(GridCommand command, int id, TransportDestinationTypeListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationTypes))
                throw new UnauthorizedAccessException("ManageTransportDestinationTypes");

            var transportDestinationType = _transportDestinationTypeService.GetTransportDestinationTypeById(id);
            if (transportDestinationType == null)
                throw new ArgumentException(_localizationService.GetResource("Web.TransportDestinationTypes.IdNotFound"));

            // The name is read before the delete call, and the activity log uses this copy.
            string destinationTypeName = transportDestinationType.DestinationTypeName;
            transportDestinationType.LastUpdatedByUserId = _workContext.CurrentUser.Id;
            _transportDestinationTypeService.DeleteTransportDestinationType(transportDestinationType, false);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationTypeDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.TransportDestinationType.Delete"), destinationTypeName);

            SuccessNotification(_localizationService.GetResource("Web.TransportDestinationType.Delete.Success"), persistForTheNextRequest: true);

            // Unlike insert and update, delete passes the posted list model on, so the refreshed
            // grid keeps its search filter.
            return TransportDestinationTypeList(command, listModel);
        }

        #endregion

        /// <summary>
        /// Builds dropdown options from every destination type. A non-blank label is added first
        /// with Id 0, and Id 0 is written as an empty id string. For example, label "Choose" with
        /// selectedId 0 gives a first entry {id:"", text:"Choose", selected:true}.
        /// </summary>
        public ActionResult AllTransportDestinationTypes(string label, int selectedId)
        {
            var ltTransportDestinationTypes = _transportDestinationTypeService.GetTransportDestinationTypes();
            if (!String.IsNullOrWhiteSpace(label))
                ltTransportDestinationTypes.Insert(0, new Core.Domain.TransportDestinations.TransportDestinationType() { DestinationTypeName = label, Id = 0 });

            var result = (from m in ltTransportDestinationTypes
                          select new { id = m.Id > 0 ? m.Id.ToString() : "", text = m.DestinationTypeName, selected = m.Id == selectedId }).ToList();

            // ASP.NET MVC's JsonResult refuses GET requests unless AllowGet is set, and this
            // action has no HttpPost attribute.
            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
    }
}
