/*
 * Builds the dropdown option lists that fuel consumption rate pages need, for a search/list model
 * and for a single-record model. Both methods read every region, vehicle type, vehicle category,
 * vehicle, active customer and material product group from their services. They turn each row into
 * an MVC select item whose value is the row id as text, and flag as selected the item whose id
 * matches the id already on the model. Each list then gets a localized "choose" entry with an
 * empty value at its head. The factory holds no state beyond its injected services, so the lists
 * are rebuilt from the services on every call.
 */
using CaldeTec.Core;

using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Fuel;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Services.Regions;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Customers;
using CaldeTec.Core.Domain.TransportVehicles;
using System.Runtime.CompilerServices;
using System.Linq.Dynamic;
using System.Linq;
using CaldeTec.Services.Materials;
using CaldeTec.Core.Domain.Materials;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Implements the interface's two preparation methods; the model passed in is changed in place
    /// and nothing is returned.
    /// </summary>
    public class FuelConsumptionRateModelFactory : IFuelConsumptionRateModelFactory
    {
        private readonly IRegionService _regionService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ICustomerService _customerService;
        private readonly IMaterialProductGroupService _materialProductGroupService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;

        /// <summary>
        /// Stores each dependency as given with no null checks, so a missing service surfaces only
        /// when a prepare method first calls it.
        /// </summary>
        public FuelConsumptionRateModelFactory(
            ILocalizationService localizationService,
            IWorkContext workContext,
            IRegionService regionService,
            ITransportVehicleService transportVehicleService,
            ICustomerService customerService,
            IMaterialProductGroupService materialProductGroupService,            
            ITransportVehicleTypeService transportVehicleTypeService,            
            ITransportVehicleCategoryService transportVehicleCategoryService)
        {
            _regionService = regionService;
            _workContext = workContext;
            _localizationService = localizationService;
            _transportVehicleService = transportVehicleService;
            _customerService = customerService;
            _materialProductGroupService = materialProductGroupService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
        }

        /// <summary>
        /// Fills the six Available* lists of the list model from its Search*Id filter values,
        /// flagging as selected the option that matches each current filter id.
        /// </summary>
        public void PrepareConsumptionRateListModel(FuelConsumptionRateListModel model)
        {
            // Comparing a nullable search id with a row id gives false when the search id is null,
            // so with no filter set no real region is flagged; with SearchRegionId 3, only the
            // region whose Id is 3 is.
            model.AvailableRegions = _regionService.GetAllRegions().Select(d => new System.Web.Mvc.SelectListItem { Text = d.Name, Value = d.Id.ToString(), Selected = model.SearchRegionId == d.Id }).ToList();
            // Inserting at index 0 puts the placeholder ahead of the service's ordering; its empty
            // Value posts back as no id rather than a number.
            model.AvailableRegions.Insert(0, new System.Web.Mvc.SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = model.SearchRegionId != null });

            model.AvailableVehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes().Select(d => new System.Web.Mvc.SelectListItem { Text = d.VehicleTypeDescription, Value = d.Id.ToString(), Selected = model.SearchVehicleTypeId == d.Id }).ToList();
            model.AvailableVehicleTypes.Insert(0, new System.Web.Mvc.SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = model.SearchVehicleTypeId != null });

            // Category text joins code and description, so code "C1" with description "Heavy"
            // shows as "C1 (Heavy)".
            model.AvailableCategories = _transportVehicleCategoryService.GetAllTranportVehicleCategories().Select(x => new System.Web.Mvc.SelectListItem { Text = x.CategoryCode + " (" + x.CategoryDescription + ")", Value = x.Id.ToString(), Selected = model.SearchCategoryId == x.Id }).ToList();
            model.AvailableCategories.Insert(0, new System.Web.Mvc.SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = model.SearchCategoryId != null });

            // The explicit null check gives the same result as the plain lifted comparison used
            // for regions and types above.
            model.AvailableVehicles = _transportVehicleService.GetAllTransportVehicles().Select(x => new System.Web.Mvc.SelectListItem { Text = x.VehiclePlateNumber, Value = x.Id.ToString(), Selected = (model.SearchVehicleId != null ? model.SearchVehicleId == x.Id : false) }).ToList();
            model.AvailableVehicles.Insert(0, new System.Web.Mvc.SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = model.SearchVehicleId != null });

            // Only customers fetched with showActive true are offered, so a filter id pointing at
            // a customer outside that set matches no item.
            model.AvailableCustomers = _customerService.GetAllCustomers(showActive: true).Select(x => new System.Web.Mvc.SelectListItem { Text = x.CustomerName, Value = x.Id.ToString(), Selected = (model.SearchCustomerId != null ? model.SearchCustomerId == x.Id : false) }).ToList();
            model.AvailableCustomers.Insert(0, new System.Web.Mvc.SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = model.SearchCustomerId != null });

            model.AvailableMaterialProductGroups = _materialProductGroupService.GetAllMaterialProductGroups().Select(x => new System.Web.Mvc.SelectListItem { Text = x.ProductGroupName, Value = x.Id.ToString(), Selected = (model.SearchMaterialProductGroupId != null ? model.SearchMaterialProductGroupId == x.Id : false) }).ToList();
            model.AvailableMaterialProductGroups.Insert(0, new System.Web.Mvc.SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = model.SearchMaterialProductGroupId != null });
        }

        /// <summary>
        /// Does the same for one rate record, matching against the record's own RegionId,
        /// VehicleTypeId, CategoryId, VehicleId, CustomerId and MaterialProductGroupId instead of
        /// search filters.
        /// </summary>
        public void PrepareConsumptionRateModel(FuelConsumptionRateModel model)
        {
            // Each service is called once per method call and its full result is listed, with no
            // filtering or paging.
            var regions = _regionService.GetAllRegions();
            model.AvailableRegions = regions.Select(x => new System.Web.Mvc.SelectListItem { Text = x.Name, Value = x.Id.ToString(), Selected = (model.RegionId != null ? model.RegionId == x.Id : false) }).ToList();
            // Unlike in the list model, this placeholder is flagged selected whatever the model's
            // region id is.
            model.AvailableRegions.Insert(0, new System.Web.Mvc.SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = true });

            var vehicleTypes = (_transportVehicleTypeService.GetAllTransportVehicleTypes());
            model.AvailableVehicleTypes = vehicleTypes.Select(x => new System.Web.Mvc.SelectListItem { Text = x.VehicleTypeDescription, Value = x.Id.ToString(), Selected = (model.VehicleTypeId != null ? model.VehicleTypeId == x.Id : false) }).ToList();
            model.AvailableVehicleTypes.Insert(0, new System.Web.Mvc.SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = true });

            var categories = _transportVehicleCategoryService.GetAllTranportVehicleCategories();
            model.AvailableCategories = categories.Select(x => new System.Web.Mvc.SelectListItem { Text = x.CategoryCode + " (" + x.CategoryDescription + ")", Value = x.Id.ToString(), Selected = (model.CategoryId != null ? model.CategoryId == x.Id : false) }).ToList();
            model.AvailableCategories.Insert(0, new System.Web.Mvc.SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = true });

            var vehicles = _transportVehicleService.GetAllTransportVehicles();
            model.AvailableVehicles = vehicles.Select(x => new System.Web.Mvc.SelectListItem { Text = x.VehiclePlateNumber, Value = x.Id.ToString(),Selected = (model.VehicleId != null ? model.VehicleId == x.Id : false) }).ToList();
            model.AvailableVehicles.Insert(0, new System.Web.Mvc.SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = true });

            // As in the list method, a record whose CustomerId refers to a customer not returned
            // for showActive true gets no matching item.
            var customers = _customerService.GetAllCustomers(showActive: true);
            model.AvailableCustomers = customers.Select(x => new System.Web.Mvc.SelectListItem { Text = x.CustomerName, Value = x.Id.ToString(), Selected = (model.CustomerId != null ? model.CustomerId == x.Id : false) }).ToList();
            model.AvailableCustomers.Insert(0, new System.Web.Mvc.SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = true });

            var productGroups = _materialProductGroupService.GetAllMaterialProductGroups();
            // Product group names are shown as stored; only the placeholder text is read from the
            // localization service.
            model.AvailableMaterialProductGroups = productGroups.Select(x => new System.Web.Mvc.SelectListItem { Text = x.ProductGroupName, Value = x.Id.ToString(), Selected = (model.MaterialProductGroupId != null ? model.MaterialProductGroupId == x.Id : false) }).ToList();
            model.AvailableMaterialProductGroups.Insert(0, new System.Web.Mvc.SelectListItem { Text = _localizationService.GetResource("Web.Common.Choose"), Value = "", Selected = true });
        }

    }
}
