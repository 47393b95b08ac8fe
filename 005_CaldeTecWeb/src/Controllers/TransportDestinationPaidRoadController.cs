/*
 * Admin actions for paid road records, each linking a from and a to transport destination with
 * optional station names, a paid amount and a return-trip flag. The page actions check
 * ManageTransportDestinationPaidRoads and let the factory prepare the model before rendering. The
 * grid post pages service results using the search filters. The Create and Edit posts validate the
 * input, reject duplicates through GetTransportDestinationPaidRoadFromDB, copy the fields onto the
 * entity, stamp the user and time, save, log and redirect to List. Every path that re-renders the
 * form first calls PrepareTransportDestinationPaidRoadModel again, so the view gets a prepared
 * model each time.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.TransportDestinationPaidRoads;
using System;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class TransportDestinationPaidRoadController : BaseSystemController
    {
        #region Fields

        private readonly IWorkContext _workContext;
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly ITransportDestinationPaidRoadService _transportDestinationPaidRoadService;
        private readonly ITransportDestinationPaidRoadFactory _transportDestinationPaidRoadFactory;
        private readonly IUserActivityService _userActivityService;

        #endregion

        #region Constructor

        public TransportDestinationPaidRoadController(
            IWorkContext workContext,
            IPermissionService permissionService, 
            ILocalizationService localizationService,
            ITransportDestinationPaidRoadService transportDestinationPaidRoadService,
            ITransportDestinationPaidRoadFactory transportDestinationPaidRoadFactory,
            IUserActivityService userActivityService)
        {
            _workContext = workContext;
            _permissionService = permissionService;
            _localizationService = localizationService;
            _transportDestinationPaidRoadService = transportDestinationPaidRoadService;
            _transportDestinationPaidRoadFactory = transportDestinationPaidRoadFactory;
            _userActivityService = userActivityService;
        }

        #endregion

        #region Methods

        #region Paid Roads

        //Index method for Paid Roads
        public ActionResult Index() { return RedirectToAction("List"); }

        /// <summary>
        /// Page actions return the access-denied view when the permission check fails; the grid
        /// post throws instead.
        /// </summary>
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationPaidRoads))
                return AccessDeniedView();

            var model = new TransportDestinationPaidRoadListModel();
            // The factory fills the new list model before it goes to the view.
            _transportDestinationPaidRoadFactory.PrepareTransportDestinationPaidRoadListModel(model);

            return View(model);
        }

        [HttpPost, GridAction(EnableCustomBinding = true)]
        public ActionResult TransportDestinationPaidRoadDataList(GridCommand command, TransportDestinationPaidRoadListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationPaidRoads))
                throw new UnauthorizedAccessException(nameof(StandardPermissionProvider.ManageTransportDestinationPaidRoads));

            // All filters come straight from the posted list model, including
            // IsSameRoadUsedForReturn and IsDeleted. The grid's page number starts at 1, so it is
            // shifted to a page index starting at 0.
            var dblist = _transportDestinationPaidRoadService.GetAllTransportDestinationPaidRoads(
                model.SearchFromTransportDestinationId, model.SearchToTransportDestinationId,
                model.SearchFromTransportDestinationName, model.SearchToPaidRoadStationName,
                model.IsSameRoadUsedForReturn, model.IsDeleted, pageIndex: command.Page - 1, pageSize: command.PageSize);

            // Total is the paged result's TotalCount, not the size of the current page.
            var gridModel = new GridModel<TransportDestinationPaidRoadModel>
            {
                Data = dblist.Select(x => x.ToModel()),
                Total = dblist.TotalCount
            };

            return Json(gridModel);
        }

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationPaidRoads))
                return AccessDeniedView();

            var model = new TransportDestinationPaidRoadModel();

            // An empty model is prepared by the factory exactly as on the error paths of the post.
            _transportDestinationPaidRoadFactory.PrepareTransportDestinationPaidRoadModel(model);

            return View(model);
        }

        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation for this post, so the bound
        /// fields can contain markup characters.
        /// </summary>
        [HttpPost, ParameterBasedOnFormName("save-new", "continueNew")]
        [FormValueRequired("save", "save-new")]
        [ValidateInput(false)]
        public ActionResult Create(TransportDestinationPaidRoadModel model, FormCollection form, bool continueNew)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationPaidRoads))
                return AccessDeniedView();

            if (!ModelState.IsValid)
            {
                // The posted model is prepared again before the form is redisplayed, because the
                // factory's additions are not re-posted with the form.
                _transportDestinationPaidRoadFactory.PrepareTransportDestinationPaidRoadModel(model);
                //if we got this far, something failed, redisplay form
                return View(model);
            }

            //check does road already registred
            var rode = GetTransportDestinationPaidRoadFromDB(model);
            //if found show error
            if (rode != null)
            {
                // A record matching the same destinations, and any station names that were given,
                // blocks the insert; the error is model-level, not tied to one field.
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportDestinationPaidRoads.Errors.TransportDestinationPaidRoadAlreadyCreated"));
                _transportDestinationPaidRoadFactory.PrepareTransportDestinationPaidRoadModel(model);
                return View(model);
            }

            // A new entity is built field by field rather than mapped, so only the fields assigned
            // below are taken from the form.
            rode = new TransportDestinationPaidRoad();

            rode.FromTransportDestinationId = model.FromTransportDestinationId;
            rode.ToTransportDestinationId = model.ToTransportDestinationId;
            rode.PaidAmount = model.PaidAmount;
            rode.IsSameRoadUsedForReturn = model.IsSameRoadUsedForReturn;
            rode.CreatedByUserId = _workContext.CurrentUser.Id;
            // CreatedOn uses server local time from DateTime.Now, not UTC.
            rode.CreatedOn = DateTime.Now;

            // Blank or whitespace station names are left unset, and non-blank names are trimmed.
            // For example, "  North Gate " is stored as "North Gate".
            if (!string.IsNullOrWhiteSpace(model.FromPaidRoadStationName))
                rode.FromPaidRoadStationName = model.FromPaidRoadStationName.Trim();

            if (!string.IsNullOrWhiteSpace(model.ToPaidRoadStationName))
                rode.ToPaidRoadStationName = model.ToPaidRoadStationName.Trim();

            // The activity entry below records rode.Id, read after this insert call.
            _transportDestinationPaidRoadService.InsertTransportDestinationPaidRoad(rode);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationPaidRoadInsert.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportDestinationPaidRoad.Insert"), rode.Id
                );

            // The success text is read from an ActivityLog resource key, not from a Web key.
            SuccessNotification(_localizationService.GetResource("ActivityLog.TransportDestinationPaidRoad.Insert.Success"));
          
            return RedirectToAction("List");
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationPaidRoads))
                return AccessDeniedView();

            // The GET does not check IsDeleted, so a soft-deleted road still opens here; the post
            // then rejects it as not found.
            var rode = _transportDestinationPaidRoadService.Get(x => x.Id == id).FirstOrDefault();
            if (rode == null)
            {
                // A missing road leads to an error notification and a redirect to List, not to an
                // error page.
                ErrorNotification(_localizationService.GetResource("Web.TransportDestinationPaidRoads.Error.PaidRoadNotFound"));
                return RedirectToAction("List");
            }

            var model = rode.ToModel();

            _transportDestinationPaidRoadFactory.PrepareTransportDestinationPaidRoadModel(model);

            return View(model);
        }

        [HttpPost]
        public ActionResult Edit(TransportDestinationPaidRoadModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTransportDestinationPaidRoads))
                return AccessDeniedView();


            if (!ModelState.IsValid)
            {
                _transportDestinationPaidRoadFactory.PrepareTransportDestinationPaidRoadModel(model);
                //if we got this far, something failed, redisplay form
                return View(model);
            }

            var rode = _transportDestinationPaidRoadService.Get(x => x.Id == model.Id).FirstOrDefault();

            // A soft-deleted road is treated the same as a missing one.
            if (rode == null || rode.IsDeleted)
            {
                ErrorNotification(_localizationService.GetResource("Web.TransportDestinationPaidRoads.Error.PaidRoadNotFound"));
                return RedirectToAction("List");
            }


            //check does road already registred
            var rodeExist = GetTransportDestinationPaidRoadFromDB(model);
            //if found show error
            if (rodeExist != null && rodeExist.Id != rode.Id)
            {
                // The duplicate check excludes the road being edited. Editing road 7 with
                // unchanged values finds road 7 and passes; a match on road 9 raises this error.
                ModelState.AddModelError("", _localizationService.GetResource("Web.TransportDestinationPaidRoads.Errors.TransportDestinationPaidRoadAlreadyCreated"));
                _transportDestinationPaidRoadFactory.PrepareTransportDestinationPaidRoadModel(model);
                return View(model);
            }

            rode.FromTransportDestinationId = model.FromTransportDestinationId;
            rode.ToTransportDestinationId = model.ToTransportDestinationId;

            // A blank posted station name does not clear the stored one. If the stored name is
            // "East" and the posted name is blank, it stays "East".
            if (!string.IsNullOrWhiteSpace(model.FromPaidRoadStationName))
                rode.FromPaidRoadStationName = model.FromPaidRoadStationName.Trim();

            if (!string.IsNullOrWhiteSpace(model.ToPaidRoadStationName))
                rode.ToPaidRoadStationName = model.ToPaidRoadStationName.Trim();

            rode.PaidAmount = model.PaidAmount;
            rode.IsSameRoadUsedForReturn = model.IsSameRoadUsedForReturn;
            rode.LastUpdatedByUserId = _workContext.CurrentUser.Id;
            // UpdatedOn, like CreatedOn, uses server local time.
            rode.UpdatedOn = DateTime.Now;
            _transportDestinationPaidRoadService.UpdateTransportDestinationPaidRoad(rode);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TransportDestinationPaidRoadUpdate.SystemKeyword,
                _localizationService.GetResource("ActivityLog.TransportDestinationPaidRoads.Update"), rode.Id
                );

            SuccessNotification(_localizationService.GetResource("ActivityLog.TransportDestinationPaidRoad.Update.Success"));

            return RedirectToAction("List");
        }

        /// <summary>
        /// The destination ids must always match. Station names are added as filters only when
        /// given, and they are compared trimmed and lower-cased. If both names are blank, any road
        /// between the same two destinations counts as a duplicate. If the stored station name is
        /// "X", a posted "x " matches it.
        /// </summary>
        private TransportDestinationPaidRoad GetTransportDestinationPaidRoadFromDB(TransportDestinationPaidRoadModel model)
        {
            var q = _transportDestinationPaidRoadService.Get();
            q = q.Where(x => x.FromTransportDestinationId == model.FromTransportDestinationId && x.ToTransportDestinationId == model.ToTransportDestinationId);
            if (!string.IsNullOrWhiteSpace(model.FromPaidRoadStationName))
                q = q.Where(x => x.FromPaidRoadStationName.Trim().ToLower() == model.FromPaidRoadStationName.Trim().ToLower());

            if (!string.IsNullOrWhiteSpace(model.ToPaidRoadStationName))
                q = q.Where(x => x.ToPaidRoadStationName.Trim().ToLower() == model.ToPaidRoadStationName.Trim().ToLower());

            // Only the first match is returned; callers use it only to test existence and to
            // compare its Id.
            return q.FirstOrDefault();
        }

        #endregion

        #endregion
    }
}
