/*
 * Serves the admin list page and the Telerik grid endpoints for transport destination distance
 * providers, plus a JSON lookup of all providers. The page action only renders an empty list model
 * after a permission check. The grid endpoints share one pattern: they check the same permission,
 * change data through the service, write an activity log entry and add a success notification.
 * Each then returns the refreshed grid page by calling TransportDestinationDistanceProviderList
 * directly, so the grid gets its rows back in the same response.
 * AllTransportDestinationDistanceProviders builds a dropdown-style list and can put an optional
 * placeholder entry at the top.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Models.TransportDestinations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;


namespace CaldeTec.Web.Controllers
{
    public class TransportDestinationDistanceProviderController : BaseSystemController
    {
        //Dependencies
        private readonly ITransportDestinationDistanceProviderService _transportDestinationDistanceProviderService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly IUserActivityService _userActivityService;
        private readonly IPermissionService _permissionService;

        public TransportDestinationDistanceProviderController(ITransportDestinationDistanceProviderService transportDestinationDistanceProviderService, ILocalizationService localizationService, IWorkContext workContext,
            IUserActivityService userActivityService, IPermissionService permissionService)
        {
            this._transportDestinationDistanceProviderService = transportDestinationDistanceProviderService;
            this._localizationService = localizationService;
            this._workContext = workContext;
            this._userActivityService = userActivityService;
            this._permissionService = permissionService;
        }

        /// <summary>
        /// Index only redirects, so List is the single entry point for this page.
        /// </summary>
        public ActionResult Index() { return RedirectToAction("List"); }

        public ActionResult List()
        {
            // The grid actions below throw UnauthorizedAccessException when this check fails, but
            // this page action returns the access-denied view instead.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistanceProviders))
                return AccessDeniedView();

            //model
            var model = new TransportDestinationDistanceProviderListModel();

            return View(model);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationDistanceProviderList(GridCommand command, TransportDestinationDistanceProviderListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistanceProviders))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportDestinationDistanceProviders));

            // Grid pages start at 1 and the service page index starts at 0, so Page 3 with
            // PageSize 20 requests pageIndex 2 with 20 items. The search name is the only filter
            // taken from the model; the other two filter arguments are fixed as null and false.
            var dbItems = _transportDestinationDistanceProviderService.GetTransportDestinationDistanceProviders(model.SearchProviderName, null, false,
                command.Page - 1, command.PageSize);

            // Total comes from the paged result's TotalCount, not from the number of items in
            // Data, so the grid can size its pager over all matching rows.
            var gridModel = new GridModel<TransportDestinationDistanceProviderModel>
            {
                Data = dbItems.Select(x => x.ToModel()),
                Total = dbItems.TotalCount
            };

            return Json(gridModel);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationDistanceProviderInsert(GridCommand command, TransportDestinationDistanceProviderModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistanceProviders))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportDestinationDistanceProviders));


            // If validation fails, nothing is saved and no notification is added, but the grid
            // still receives the current page.
            if (ModelState.IsValid)
            {
                var entity = model.ToEntity();
                // The creator is stamped from the current work context user before the insert
                // call.
                entity.CreatedByUserId = _workContext.CurrentUser.Id;
                _transportDestinationDistanceProviderService.InsertTransportDestinationDistanceProvider(entity);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationDistanceProviderInsert.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportDestinationDistanceProvider.Insert"), entity.ProviderName
                    );

                SuccessNotification(_localizationService.GetResource("Web.TransportDestinationDistanceProvider.Insert.Success"));
            }
            // Calling the list action directly reuses its permission check and paging.
            // model.ListModel carries the grid's search filter, so the returned page is filtered
            // the same way as the one the user was viewing.
            return TransportDestinationDistanceProviderList(command, model.ListModel);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationDistanceProviderUpdate(GridCommand command, TransportDestinationDistanceProviderModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistanceProviders))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportDestinationDistanceProviders));

            // The lookup runs before the ModelState check, so an unknown Id throws
            // ArgumentException even when the posted values are invalid.
            var transportDestinationDistanceProvider = _transportDestinationDistanceProviderService.GetTransportDestinationDistanceProviderById(model.Id);
            if (transportDestinationDistanceProvider == null)
                throw new ArgumentException(_localizationService.GetResource("Web.TransportDestinationDistanceProviders.IdNotFound"));

            if (ModelState.IsValid)
            {
                // This overload maps the posted values onto the loaded entity, and the result is
                // assigned back before the user stamp is set.
                transportDestinationDistanceProvider = model.ToEntity(transportDestinationDistanceProvider);

                transportDestinationDistanceProvider.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                _transportDestinationDistanceProviderService.UpdateTransportDestinationDistanceProvider(transportDestinationDistanceProvider);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationDistanceProviderUpdate.SystemKeyword,
                    _localizationService.GetResource("ActivityLog.TransportDestinationDistanceProvider.Update"), transportDestinationDistanceProvider.Id,
                    transportDestinationDistanceProvider.ProviderName);

                SuccessNotification(_localizationService.GetResource("Web.TransportDestinationDistanceProvider.Update.Success"));
            }
            return TransportDestinationDistanceProviderList(command, model.ListModel);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationDistanceProviderDelete(GridCommand command, int id, TransportDestinationDistanceProviderListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationDistanceProviders))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportDestinationDistanceProviders));

            var transportDestinationDistanceProvider = _transportDestinationDistanceProviderService.GetTransportDestinationDistanceProviderById(id);
            if (transportDestinationDistanceProvider == null)
                throw new ArgumentException(_localizationService.GetResource("Web.TransportDestinationDistanceProviders.IdNotFound"));

            // The name is read before the delete call so that the activity log entry can still
            // show it.
            string distanceProviderName = transportDestinationDistanceProvider.ProviderName;

            // The current user is recorded on the entity before it is passed to the delete call.
            transportDestinationDistanceProvider.LastUpdatedByUserId = _workContext.CurrentUser.Id;

            _transportDestinationDistanceProviderService.DeleteTransportDestinationDistanceProvider(transportDestinationDistanceProvider);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationDistanceProviderDelete.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportDestinationDistanceProvider.Delete"),
                distanceProviderName);

            SuccessNotification(_localizationService.GetResource("Web.TransportDestinationDistanceProvider.Delete.Success"));
            return TransportDestinationDistanceProviderList(command, listModel);
        }

        /// <summary>
        /// This action has no permission check, and AllowGet below lets it answer plain GET
        /// requests.
        /// </summary>
        public ActionResult AllTransportDestinationDistanceProviders(string label, int selectedId)
        {
            // Called without filters, so it uses the service's default arguments.
            var distanceProviders = _transportDestinationDistanceProviderService.GetTransportDestinationDistanceProviders();

            if (!string.IsNullOrWhiteSpace(label))
            {
                // A non-blank label is inserted at index 0 as an unsaved pseudo-provider with Id
                // 0. For example, label "Any" with selectedId 0 produces a first item with an
                // empty id, name "Any" and selected true.
                distanceProviders.Insert(0, new Core.Domain.TransportDestinations.TransportDestinationDistanceProvider()
                {
                    ProviderName = label,
                    Id = 0
                });
            }

            var mfgList = (from m in distanceProviders
            select new
            {
                // Id 0, which is used by the placeholder, becomes an empty string id. selected is
                // true only for items whose Id equals selectedId.
                id = m.Id > 0 ? m.Id.ToString() : "",
                name = m.ProviderName,
                selected = m.Id == selectedId
            }).ToList();

            return new JsonResult
            {
                Data = mfgList,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
    }
}
