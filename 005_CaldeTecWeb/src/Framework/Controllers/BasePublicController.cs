using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Mvc;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Logging;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Base of the application's controllers: access-denied view, notifications shown by the layout,
    /// the selected tab of a tabbed page, and partial views rendered to strings for JSON answers
    /// </summary>
    public abstract partial class BasePublicController : Controller
    {
        #region Fields

        /// <summary>
        /// Key prefix of the notifications in TempData/ViewData ("app.notifications.success" / ".error")
        /// </summary>
        public const string NotificationKeyPrefix = "app.notifications.";

        /// <summary>
        /// Key of the selected tab index in TempData/ViewData and in the posted form
        /// </summary>
        public const string SelectedTabIndexKey = "selected-tab-index";

        #endregion

        #region Utilities

        /// <summary>
        /// Adds a notification for the layout to show
        /// </summary>
        /// <param name="type">"success" or "error"</param>
        /// <param name="message">Message</param>
        /// <param name="persistForTheNextRequest">Whether it is kept for the next request (after a redirect)</param>
        protected virtual void AddNotification(string type, string message, bool persistForTheNextRequest)
        {
            var key = NotificationKeyPrefix + type;
            var dictionary = persistForTheNextRequest ? (IDictionary<string, object>)TempData : ViewData;
            // set again after the read: reading a TempData entry marks it for removal at the end of this request
            var messages = (dictionary.ContainsKey(key) ? dictionary[key] as List<string> : null) ?? new List<string>();
            messages.Add(message);
            dictionary[key] = messages;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The access-denied view
        /// </summary>
        /// <returns>Result</returns>
        protected virtual ActionResult AccessDeniedView()
        {
            return View("AccessDenied");
        }

        /// <summary>
        /// Shows a success notification
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="persistForTheNextRequest">Whether it is kept for the next request</param>
        protected virtual void SuccessNotification(string message, bool persistForTheNextRequest = true)
        {
            AddNotification("success", message, persistForTheNextRequest);
        }

        /// <summary>
        /// Shows an error notification
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="persistForTheNextRequest">Whether it is kept for the next request</param>
        protected virtual void ErrorNotification(string message, bool persistForTheNextRequest = true)
        {
            AddNotification("error", message, persistForTheNextRequest);
        }

        /// <summary>
        /// Shows an error notification for an exception, and logs it
        /// </summary>
        /// <param name="exception">Exception</param>
        /// <param name="persistForTheNextRequest">Whether it is kept for the next request</param>
        /// <param name="logException">Whether the exception is logged</param>
        protected virtual void ErrorNotification(Exception exception, bool persistForTheNextRequest = true, bool logException = true)
        {
            if (logException)
                EngineContext.Current.Resolve<ILogger>().Error(exception.Message, exception);
            AddNotification("error", exception.Message, persistForTheNextRequest);
        }

        /// <summary>
        /// Keeps the selected tab of a tabbed page (posted as "selected-tab-index") for the next view
        /// </summary>
        /// <param name="index">Index; null to take it from the posted form</param>
        /// <param name="persistForTheNextRequest">Whether it is kept for the next request</param>
        protected virtual void SaveSelectedTabIndex(int? index = null, bool persistForTheNextRequest = true)
        {
            if (!index.HasValue)
            {
                int posted;
                if (int.TryParse(Request.Form[SelectedTabIndexKey], out posted))
                    index = posted;
            }
            if (!index.HasValue)
                return;

            if (persistForTheNextRequest)
                TempData[SelectedTabIndexKey] = index;
            else
                ViewData[SelectedTabIndexKey] = index;
        }

        /// <summary>
        /// Renders a partial view to a string
        /// </summary>
        /// <param name="viewName">View name or path</param>
        /// <returns>HTML</returns>
        public virtual string RenderPartialViewToString(string viewName)
        {
            return RenderPartialViewToString(viewName, null);
        }

        /// <summary>
        /// Renders a partial view to a string
        /// </summary>
        /// <param name="viewName">View name or path; empty for the action's name</param>
        /// <param name="model">Model</param>
        /// <returns>HTML</returns>
        public virtual string RenderPartialViewToString(string viewName, object model)
        {
            if (string.IsNullOrEmpty(viewName))
                viewName = ControllerContext.RouteData.GetRequiredString("action");

            ViewData.Model = model;
            using (var writer = new StringWriter())
            {
                var viewResult = ViewEngines.Engines.FindPartialView(ControllerContext, viewName);
                if (viewResult.View == null)
                    throw new InvalidOperationException("The partial view '" + viewName + "' was not found.");
                var viewContext = new ViewContext(ControllerContext, viewResult.View, ViewData, TempData, writer);
                viewResult.View.Render(viewContext, writer);
                viewResult.ViewEngine.ReleaseView(ControllerContext, viewResult.View);
                return writer.GetStringBuilder().ToString();
            }
        }

        #endregion
    }
}
