/*
 * Serves the transport vehicle category page and a JSON list of categories loaded through the
 * injected service, optionally led by a placeholder entry, with each item shaped as id, text and a
 * selection flag.
 */
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;

namespace CaldeTec.Web.Controllers
{
    public class TransportVehicleCategoryController : BaseSystemController
    {
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;

        public TransportVehicleCategoryController(ITransportVehicleCategoryService transportVehicleCategoryService)
        {
            _transportVehicleCategoryService = transportVehicleCategoryService;
        }

        // GET: TransportVehicleCategory
        public ActionResult Index()
        {
            return View();
        }

        public JsonResult AllTransportVehicleCategories(string label, int selectedId)
        {
            var categories = _transportVehicleCategoryService.GetAllTranportVehicleCategories();

            // A non-blank label adds a placeholder with Id 0 at the head of the list the service
            // returned.
            if (!string.IsNullOrWhiteSpace(label))
                categories.Insert(0, new TransportVehicleCategory { CategoryDescription = label, Id = 0 });

            var data = categories.Select(m => new
            {
                id = m.Id > 0 ? m.Id.ToString() : "",
                text = m.Id > 0 ? m.CategoryCode + " (" + m.CategoryDescription + ")" : m.CategoryDescription,

                IsSelected = m.Id == selectedId
            }).ToList();

            // AllowGet is needed because MVC otherwise refuses JSON responses to GET requests.
            return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
    }
}
