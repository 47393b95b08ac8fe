using System;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Framework.Controllers
{
    /// <summary>
    /// Sets a bool action parameter to whether the posted form holds a key (e.g. the "save-continue" button)
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ParameterBasedOnFormNameAttribute : ActionFilterAttribute
    {
        #region Fields

        private readonly string _formKeyName;
        private readonly string _actionParameterName;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="formKeyName">Form key</param>
        /// <param name="actionParameterName">Name of the bool action parameter</param>
        public ParameterBasedOnFormNameAttribute(string formKeyName, string actionParameterName)
        {
            _formKeyName = formKeyName;
            _actionParameterName = actionParameterName;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the parameter before the action runs
        /// </summary>
        /// <param name="filterContext">Filter context</param>
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            filterContext.ActionParameters[_actionParameterName] =
                filterContext.RequestContext.HttpContext.Request.Form.AllKeys.Contains(_formKeyName);
        }

        #endregion
    }

    /// <summary>
    /// Sets a bool action parameter to whether the posted form holds a key with a given value
    /// </summary>
    public class ParameterBasedOnFormNameAndValueAttribute : ActionFilterAttribute
    {
        #region Fields

        private readonly string _formKeyName;
        private readonly string _formValue;
        private readonly string _actionParameterName;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="formKeyName">Form key</param>
        /// <param name="formValue">Form value</param>
        /// <param name="actionParameterName">Name of the bool action parameter</param>
        public ParameterBasedOnFormNameAndValueAttribute(string formKeyName, string formValue, string actionParameterName)
        {
            _formKeyName = formKeyName;
            _formValue = formValue;
            _actionParameterName = actionParameterName;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the parameter before the action runs
        /// </summary>
        /// <param name="filterContext">Filter context</param>
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var value = filterContext.RequestContext.HttpContext.Request.Form[_formKeyName];
            filterContext.ActionParameters[_actionParameterName] = value != null && value == _formValue;
        }

        #endregion
    }
}
