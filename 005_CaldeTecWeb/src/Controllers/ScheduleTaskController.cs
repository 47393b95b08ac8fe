/*
 * Serves the admin pages for scheduled tasks: a grid listing them, inline editing of a task, and
 * running one on demand. Each action except Index first checks the ManageScheduleTasks permission
 * and returns the access-denied view if that fails. List renders the full page, and TaskList
 * returns the same grid data as JSON. TaskUpdate saves a task and then returns TaskList's JSON so
 * the grid refreshes. RunNow executes a task, reports the outcome through a notification and
 * redirects back to List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.Tasks;
using CaldeTec.Web.Models.Tasks;
using Telerik.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    public class ScheduleTaskController : BaseSystemController
    {
        #region Fields

        private readonly IScheduleTaskService _scheduleTaskService;
        private readonly IPermissionService _permissionService;
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Constructors

        public ScheduleTaskController(IScheduleTaskService scheduleTaskService,
            IPermissionService permissionService,
            ILocalizationService localizationService)
        {
            this._scheduleTaskService = scheduleTaskService;
            this._permissionService = permissionService;
            this._localizationService = localizationService;
        }

        #endregion

        #region Methods

        public ActionResult Index()
        {
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageScheduleTasks))
                return AccessDeniedView();

            var tasks = _scheduleTaskService.GetAllTasks(true)
                .Select(x => x.ToModel<ScheduleTaskModel>())
                .ToList();
            var gridModel = new GridModel<ScheduleTaskModel>
            {
                Data = tasks,
                Total = tasks.Count
            };
            return View(gridModel);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TaskList(GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageScheduleTasks))
                return AccessDeniedView();

            // The GridCommand is not used for paging or sorting: every task is loaded and Total is
            // the full count, so the grid gets one complete page.
            var tasks = _scheduleTaskService.GetAllTasks(true)
                .Select(x => x.ToModel<ScheduleTaskModel>())
                .ToList();
            var gridModel = new GridModel<ScheduleTaskModel>
            {
                Data = tasks,
                Total = tasks.Count
            };
            return Json(gridModel);
        }

        [GridAction(EnableCustomBinding = true)]
        public ActionResult TaskUpdate(ScheduleTaskModel model, GridCommand command)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageScheduleTasks))
                return AccessDeniedView();

            if (!ModelState.IsValid)
            {
                //display the first model error
                var modelStateErrors = this.ModelState.Values.SelectMany(x => x.Errors);
                // Only the first validation message goes back, as plain content rather than grid
                // JSON.
                return Content(modelStateErrors.Select(x => x.ErrorMessage).FirstOrDefault());
            }

            //try to get a schedule task with the specified id
            var scheduleTask = _scheduleTaskService.GetTaskById(model.Id);
            if (scheduleTask == null)
                return Content(_localizationService.GetResource("web.schedule.task.not.loaded"));

            // The edited values are mapped onto the entity loaded above, not onto a new one, so
            // UpdateTask receives the stored record with the grid's changes.
            scheduleTask = model.ToEntity(scheduleTask);
            _scheduleTaskService.UpdateTask(scheduleTask);
            // Returning TaskList's result with the same command lets the grid rebind to fresh data
            // after the save.
            return TaskList(command);
        }

        public ActionResult RunNow(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageScheduleTasks))
                return AccessDeniedView();

            try
            {
                //try to get a schedule task with the specified id
                var scheduleTask = _scheduleTaskService.GetTaskById(id);
                if (scheduleTask == null)
                    throw new Exception(_localizationService.GetResource("web.schedule.task.not.loaded"));

                // Enabled is set to true on this wrapper only; nothing here writes it back to the
                // stored task.
                var scheduleTaskTask = new Task(scheduleTask)
                {
                    Enabled = true
                };
                scheduleTaskTask.Execute(true, false);

                //success
                SuccessNotification(_localizationService.GetResource("Web.System.ScheduleTasks.RunNow.Done"), true);

            }
            catch (Exception exc)
            {
                ErrorNotification(exc, true, true);
            }
            
            // The redirect runs after both success and failure, and the notification carries the
            // outcome to the List page.
            return RedirectToAction("List");
        }

        #endregion
    }
}
