using Microsoft.AspNetCore.Mvc;

namespace ReportTMS.Controllers
{
    /// <summary>
    /// The page Startup's exception handler shows outside development.
    /// </summary>
    public class ErrorController : Controller
    {
        [Route("Error")]
        public IActionResult Index()
        {
            return View("Error");
        }
    }
}
