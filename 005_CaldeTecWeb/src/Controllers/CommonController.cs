using System.Web.Mvc;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Pages shared by the whole site.
    /// </summary>
    public class CommonController : BasePublicController
    {
        #region Methods

        /// <summary>
        /// The "page not found" page, answered with status 404.
        /// </summary>
        public ActionResult PageNotFound()
        {
            Response.StatusCode = 404;
            Response.TrySkipIisCustomErrors = true;

            return View();
        }

        #endregion
    }
}
