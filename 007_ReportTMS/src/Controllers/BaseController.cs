using Microsoft.AspNetCore.Mvc;
using ReportTMS.Services;
using System.Globalization;

namespace ReportTMS.Controllers
{
    /// <summary>
    /// Base of the site's controllers: hands the global service to the reports and tells the
    /// request culture.
    /// </summary>
    public class BaseController : Controller
    {
        #region Fields

        protected readonly IGlobalService _globalService;

        #endregion

        #region Ctor

        public BaseController(IGlobalService globalService)
        {
            _globalService = globalService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// True when the request culture is Turkish, whose dates are written day first.
        /// </summary>
        protected bool IsCultureTr()
        {
            return CultureInfo.CurrentCulture.Name == "tr-TR";
        }

        /// <summary>
        /// Hands the request culture and its date format to the view.
        /// </summary>
        protected void GetCultureInfo()
        {
            ViewBag.Culture = CultureInfo.CurrentCulture.Name;
            ViewBag.DateFormat = IsCultureTr() ? "dd.MM.yyyy" : "MM.dd.yyyy";
        }

        #endregion
    }
}
