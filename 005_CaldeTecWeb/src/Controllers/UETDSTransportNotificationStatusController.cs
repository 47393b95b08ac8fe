/*
 * Lists, creates and edits transport notification status records, and every action first checks
 * the ManageUETDSNotifications permission. The list page renders an empty model, and its grid
 * posts to the data-list action. That action narrows the service query by name and creation date,
 * pages it through the service and returns JSON. Edit and create map between the entity and the
 * view model, stamp audit fields from the current user and the clock, and call the service. On
 * success they post a notification and write an activity log entry; a service exception becomes an
 * error notification and a redirect to the list instead.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.UETDS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class UETDSTransportNotificationStatusController : BaseSystemController
    {
        #region Fields

        private readonly IUETDSTransportNotificationStatusService _uETDSTransportNotificationStatusService;
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly IUserActivityService _userActivityService;

        #endregion

        #region Constructors
        public UETDSTransportNotificationStatusController(IPermissionService permissionService, ILocalizationService localizationService,
             IWorkContext workContext, IUserActivityService userActivityService, IUETDSTransportNotificationStatusService uETDSTransportNotificationStatusService)
        {
            _permissionService = permissionService;
            _localizationService = localizationService;
            _workContext = workContext;
            _userActivityService = userActivityService;
            _uETDSTransportNotificationStatusService = uETDSTransportNotificationStatusService;
        }
        #endregion

        #region Uetds Transport Notification 

        /// <summary>
        /// The controller root only redirects, so every visit passes through the permission check
        /// in List.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("List");
        }


        /// <summary>
        /// This action will return list view.
        /// </summary>
        /// <returns>List view</returns>
        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
            {
                return AccessDeniedView();
            }
            var listModel = new UETDSTransportNotificationStatusListModel();
            return View(listModel);
        }


        [System.Web.Mvc.HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult UETDSTransportNotificationStatusDataList(GridCommand command, UETDSTransportNotificationStatusListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
            {
                // Unlike the page actions, a failed check here returns plain text, not a view,
                // because this action answers grid requests; the localized message is formatted
                // with the permission name as its first argument.
                return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageUETDSNotifications"));
            }

            // Prepare Search filter parameter
            var uetdsTransportNotificationStatuseQuery = _uETDSTransportNotificationStatusService.Get(null);

            // Each filter adds another Where to the same query, so all supplied filters must
            // match. The name match is a case-insensitive substring test on the trimmed input, so
            // " sent " matches "Resent".
            if (!string.IsNullOrWhiteSpace(model.SearchName))
            {
                uetdsTransportNotificationStatuseQuery = uetdsTransportNotificationStatuseQuery.Where(x => x.StatusName.ToLower().Contains(model.SearchName.Trim().ToLower()));
            }
            if (model.SearchDateFrom.HasValue)
            {
                // The lower bound is inclusive: a record created exactly at SearchDateFrom is
                // kept.
                uetdsTransportNotificationStatuseQuery = uetdsTransportNotificationStatuseQuery.Where(x => x.CreatedOn >= model.SearchDateFrom);
            }

            if (model.SearchDateTo.HasValue)
            {
                // The upper bound is exclusive: a record created exactly at SearchDateTo is left
                // out.
                uetdsTransportNotificationStatuseQuery = uetdsTransportNotificationStatuseQuery.Where(x => x.CreatedOn < model.SearchDateTo);
            }

            // Grid pages count from 1, and the service takes a zero-based index, so grid page 1
            // becomes index 0.
            var uetdsTransportNotificationStatusPagedList = _uETDSTransportNotificationStatusService.GetAllUETDSTransportNotificationStatuses(uetdsTransportNotificationStatuseQuery,
                                                                                        command.Page - 1, command.PageSize);
            // Row numbers come from this counter, which starts fresh on each request. The first
            // row of every page gets 1, so page 2 numbers its rows 1, 2, … again. The Id ordering
            // sorts only the rows already fetched for this page.
            int _index = 0;
            var gridModel = new GridModel<UETDSTransportNotificationStatusModel>
            {
                Data = uetdsTransportNotificationStatusPagedList.OrderBy(x => x.Id)
                    .Select(x =>
                    {
                        var uetdssModel = x.ToModel<UETDSTransportNotificationStatus, UETDSTransportNotificationStatusModel>();
                        uetdssModel.OrderNumber = ++_index;
                        return uetdssModel;
                    }),
                Total = uetdsTransportNotificationStatusPagedList.TotalCount
            };

            return Json(gridModel);
        }
        #endregion

        #region Modify Uetds Transport Notification Status

        /// <summary>
        /// This action will return edit view based on id
        /// </summary>
        /// <param name="id">Id of the selected record</param>
        /// <returns>Edit view</returns>
        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
            {
                return AccessDeniedView();
            }
            // A record that is missing or flagged IsDeleted is never shown for editing; the user
            // is sent back to the list with an error notification.
            var uetdsTransportNotificationStatus = _uETDSTransportNotificationStatusService.Get(x => x.Id == id).FirstOrDefault();
            if (uetdsTransportNotificationStatus == null)
            {
                ErrorNotification("Web.UETDSTransportNotificationStatus.Errors.NotFound", true);
                return RedirectToAction("List");
            }
            if (uetdsTransportNotificationStatus.IsDeleted)
            {
                ErrorNotification("Web.UETDSTransportNotificationStatus.Errors.UnprocessableEntity.EntityAlreadyDeleted", true);
                return RedirectToAction("List");
            }

            var model = uetdsTransportNotificationStatus.ToModel<UETDSTransportNotificationStatus, UETDSTransportNotificationStatusModel>();
            return View(model);
        }

        /// <summary>
        /// ParameterBasedOnFormName sets continueEditing when the submitted form carries the
        /// "save-continue" button.
        /// </summary>
        [System.Web.Mvc.HttpPost]
        [ParameterBasedOnFormName("save-continue", "continueEditing")]
        public ActionResult Edit(UETDSTransportNotificationStatusModel model, bool continueEditing)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
            {
                return AccessDeniedView();
            }

            // The record is reloaded by the posted Id, and the not-found and deleted checks run
            // again, because the record may have changed since the form was rendered.
            var uetdsTransportNotificationStatus = _uETDSTransportNotificationStatusService.Get(x => x.Id == model.Id).FirstOrDefault();
            if (uetdsTransportNotificationStatus == null)
            {
                ErrorNotification("Web.UETDSTransportNotificationStatus.Errors.NotFound", true);
                return RedirectToAction("List");
            }
            if (uetdsTransportNotificationStatus.IsDeleted)
            {
                ErrorNotification("Web.UETDSTransportNotificationStatus.Errors.UnprocessableEntity.EntityAlreadyDeleted", true);
                return RedirectToAction("List");
            }
            if (ModelState.IsValid)
            {
                // Only the name and color code are taken from the form, trimmed. Every other
                // stored field keeps its value apart from the update audit fields set below.
                uetdsTransportNotificationStatus.StatusName = model.StatusName.Trim();
                uetdsTransportNotificationStatus.StatusColorCode = model.StatusColorCode.Trim();
                // UpdatedOn uses server local time, as CreatedOn does in Create.
                uetdsTransportNotificationStatus.UpdatedOn = DateTime.Now;
                uetdsTransportNotificationStatus.LastUpdatedByUserId = _workContext.CurrentUser.Id;

                try
                {
                    // If the update throws, the action returns before the success notification and
                    // the activity log, so neither is written for a failed save.
                    _uETDSTransportNotificationStatusService.UpdateUETDSTransportNotificationStatus(uetdsTransportNotificationStatus);
                }
                catch (Exception)
                {
                    ErrorNotification("Web.Errors.InternalServerError", true);
                    return RedirectToAction("List");
                }
                SuccessNotification(_localizationService.GetResource("Web.UETDSTransportNotificationStatus.Success.EntityUpdatedSuccessfully"), true);
                // The update log entry records the entity Id, while the insert entry in Create
                // records the status name.
                _userActivityService.InsertActivity(SystemActivityLogTypes.UETDSTransportNotificationStatusUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.UETDSTransportNotificationStatus.Update"), uetdsTransportNotificationStatus.Id);

                // "Save and continue" redirects back to the edit page, after the activity log entry
                // above is written.
                if (continueEditing)
                {
                    SaveSelectedTabIndex();
                    return RedirectToAction("Edit", new { id = model.Id });
                }

                // Without "save and continue" the form is rendered again from the saved entity
                // rather than redirected, so it shows the trimmed values.
                return View(uetdsTransportNotificationStatus.ToModel<UETDSTransportNotificationStatus, UETDSTransportNotificationStatusModel>());
            }

            // An invalid model redisplays the form with the user's posted values and the
            // validation errors.
            return View(model);
        }
        #endregion

        #region Add Uetds Transport Notification Status

        public ActionResult Create()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
            {
                return AccessDeniedView();
            }

            // An empty model gives the create form blank fields.
            var model = new UETDSTransportNotificationStatusModel();

            return View(model);
        }

        [System.Web.Mvc.HttpPost]
        public ActionResult Create(UETDSTransportNotificationStatusModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageUETDSNotifications))
            {
                return AccessDeniedView();
            }

            if (ModelState.IsValid)
            {
                // The creator and creation time come from the current user and clock, never from
                // the form.
                var uetdsTransportNotificationStatus = model.ToEntity<UETDSTransportNotificationStatusModel, UETDSTransportNotificationStatus>();
                uetdsTransportNotificationStatus.CreatedByUserId = _workContext.CurrentUser.Id;
                uetdsTransportNotificationStatus.CreatedOn = DateTime.Now;

                try
                {
                    _uETDSTransportNotificationStatusService.InsertUETDSTransportNotificationStatus(uetdsTransportNotificationStatus);
                }
                catch (Exception)
                {
                    ErrorNotification("Web.Errors.InternalServerError", true);
                    return RedirectToAction("List");
                }

                SuccessNotification(_localizationService.GetResource("Web.UETDSTransportNotificationStatus.Success.EntityInsertedSuccessfully"), true);
                _userActivityService.InsertActivity(SystemActivityLogTypes.UETDSTransportNotificationStatusInsert.SystemKeyword,
                _localizationService.GetResource("ActivityLog.UETDSTransportNotificationStatus.Insert"), uetdsTransportNotificationStatus.StatusName);

                // A successful insert returns to the list; an invalid model at 241 redisplays the
                // form instead.
                return RedirectToAction("List");
            }
            return View(model);
        }
        #endregion
    }
}
