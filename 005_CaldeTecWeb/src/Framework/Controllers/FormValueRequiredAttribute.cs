using System.Linq;
using System.Reflection;
using System.Web.Mvc;

namespace CaldeTec.Web.Framework.Controllers
{
    /// <summary>
    /// Selects the action only when the posted form holds one of the named submit buttons
    /// </summary>
    public class FormValueRequiredAttribute : ActionMethodSelectorAttribute
    {
        #region Fields

        private readonly string[] _submitButtonNames;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="submitButtonNames">Names of the submit buttons</param>
        public FormValueRequiredAttribute(params string[] submitButtonNames)
        {
            _submitButtonNames = submitButtonNames;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Whether the request may be handled by the action
        /// </summary>
        /// <param name="controllerContext">Controller context</param>
        /// <param name="methodInfo">Action method</param>
        /// <returns>Result</returns>
        public override bool IsValidForRequest(ControllerContext controllerContext, MethodInfo methodInfo)
        {
            var form = controllerContext.HttpContext.Request.Form;
            return _submitButtonNames.Any(name => form.AllKeys.Contains(name));
        }

        #endregion
    }
}
