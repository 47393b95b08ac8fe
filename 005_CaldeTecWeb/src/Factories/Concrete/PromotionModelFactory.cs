/*
 * Fills promotion view models with dropdown lists of regions, vehicle types, vehicle categories,
 * material product groups, vehicles, promotion types and transport destinations. Each public
 * Prepare method replaces the model's lists with fresh results from private helpers. All of the
 * helpers follow one pattern: they project entities to id and text items, then insert a localized
 * "Choose" entry at index 0 with Selected set. None of the helpers reads the model's current
 * value, so no saved choice is marked in these lists.
 */
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Promotions;
using System.Collections.Generic;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Materials;
using CaldeTec.Services.Promotions;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.Regions;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Keeps only service references, so its methods can run repeatedly and in any order.
    /// </summary>
    public class PromotionModelFactory : IPromotionModelFactory
    {
        #region Field
        private readonly ILocalizationService _localizationService;
        private readonly IRegionService _regionService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly IMaterialProductGroupService _materialProductGroupService;
        private readonly IPromotionTypeService _promotionTypeService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;
        private readonly ITransportDestinationService _transportDestinationService;
        #endregion

        #region Ctor

        /// <summary>
        /// Assigns each service to its field with no null checks.
        /// </summary>
        public PromotionModelFactory(ILocalizationService localizationService,
            IRegionService regionService,
            ITransportVehicleService transportVehicleService,
            IMaterialProductGroupService materialProductGroupService,
            IPromotionTypeService promotionTypeService,
            ITransportVehicleTypeService transportVehicleTypeService,
            ITransportVehicleCategoryService transportVehicleCategoryService,
             ITransportDestinationService transportDestinationService)
        {
            _localizationService = localizationService;
            _regionService = regionService;
            _transportVehicleService = transportVehicleService;
            _materialProductGroupService = materialProductGroupService;
            _promotionTypeService = promotionTypeService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
            _transportDestinationService = transportDestinationService;
        }
        #endregion

        #region Methods

        /// <summary>
        /// The list screen gets loading destinations and vehicle categories but no promotion types,
        /// plates or general destinations. Each helper queries its service anew on every call.
        /// </summary>
        public void PreparePromotionListModel(PromotionListModel model)
        {          
            model.AvailableRegions = GetAllRegions();
            model.AvailableTransportVehicleTypes = GetAllTransportVehicleTypes();
            model.AvailableMaterialProductGroups = GetAllMaterialProductGroups();
            model.AvailableTransportVehicleCategories = GetAllTransportVehicleCategories();
            model.AvailableLoadingDestinations = GetLoadingDestinations(); ;
        }

        /// <summary>
        /// The edit model receives seven lists. AvailableTransportDestinations gets only the
        /// placeholder entry, because that helper makes no service call.
        /// </summary>
        public void PreparePromotionModel(PromotionModel model)
        {
            model.AvailableRegions = GetAllRegions();
            model.AvailableTransportVehicleTypes = GetAllTransportVehicleTypes();
            model.AvailableMaterialProductGroups = GetAllMaterialProductGroups();
            model.AvailableTransportDestinations = GetAllTransportDestinations();
            model.AvailableVehiclePlates = GetAllTransportVehiclePlates();
            model.AvailablePromotionTypes = GetAllPromotionTypes();
            model.AvailableTransportVehicleCategories = GetAllTransportVehicleCategories();
        }

        #endregion

        #region private methods
        /// <summary>
        /// Keeps destinations that are flagged for loading and not deleted. The first Where applies
        /// to whatever the service returns; ToList then materializes the results, so the IsDeleted
        /// check runs in memory over the loaded rows.
        /// </summary>
        private IList<SelectListItem> GetLoadingDestinations()
        {
            // For a positive id, the label is an optional location code plus " - ", then the name,
            // then town and city in brackets. For example, code "A1", name "Depot", town "North"
            // and city "Harbor" give "A1 - Depot (North / Harbor)", and a blank code drops the
            // prefix. Ids of 0 or less show the name alone. Town and City are read for positive
            // ids, so both must be loaded.
            var items = _transportDestinationService.GetTransportDestinations().Where(a => a.IsLoadingDestination == true)
                    .ToList().Where(a => a.IsDeleted == false).Select(x => new SelectListItem
                    {
                        Text = x.Id > 0 ? ((!string.IsNullOrWhiteSpace(x.CustomerLocationCode)) ? x.CustomerLocationCode + " - " : string.Empty) + x.DestinationName + $" ({x.Town.TownName} / {x.City.CityName})" : x.DestinationName,
                        Value = x.Id.ToString()
                    }).ToList();

            // This placeholder carries an empty-string value, while every other helper here uses
            // "0", so the posted empty marker depends on the list.
            items.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            return items;
        }
        private IList<SelectListItem> GetAllRegions()
        {
            // Regions keep the order the service returns, each labelled by name with its id as
            // value.
            var items = _regionService.GetAllRegions().Select(x => new SelectListItem
            {                
                Text = x.Name,
                Value = x.Id.ToString()
            }).ToList();

            // The placeholder value "0" stands for no region. Real items never set Selected, so
            // the placeholder is the only selected entry.
            items.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0"
            });

            return items;
        }

        private IList<SelectListItem> GetAllTransportVehicleTypes()
        {
            // Vehicle types are labelled by VehicleTypeDescription.
            var items = _transportVehicleTypeService.GetAllTransportVehicleTypes().Select(x => new SelectListItem
            {
                Text = x.VehicleTypeDescription,
                Value = x.Id.ToString()
            }).ToList();

            items.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0"
            });

            return items;
        }

        private IList<SelectListItem> GetAllMaterialProductGroups()
        {
            // Product groups are labelled by ProductGroupName and are not filtered here.
            var items = _materialProductGroupService.GetAllMaterialProductGroups().Select(x => new SelectListItem
            {
                Text = x.ProductGroupName,
                Value = x.Id.ToString()
            }).ToList();

            items.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0"
            });

            return items;
        }

        private IList<SelectListItem> GetAllTransportDestinations()
        {
            // Builds a list holding only the placeholder; no destination service is queried.
            var items = new List<SelectListItem>();

            items.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0"
            });

            return items;
        }

        private IList<SelectListItem> GetAllTransportVehiclePlates()
        {
            // Vehicles are listed by plate number, with the vehicle id as value.
            var items = _transportVehicleService.GetAllTransportVehicles().Select(x => new SelectListItem
            {
                Text = x.VehiclePlateNumber,
                Value = x.Id.ToString()
            }).ToList();

            items.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0"
            });

            return items;
        }

        private IList<SelectListItem> GetAllPromotionTypes()
        {
            // The predicate given to the service leaves out promotion types that have IsDeleted
            // set.
            var items = _promotionTypeService.GetAllPromotionTypes(x => !x.IsDeleted).Select(x => new SelectListItem
            {
                Text = x.Name,
                Value = x.Id.ToString()
            }).ToList();

            items.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0"
            });

            return items;
        }

        private IList<SelectListItem> GetAllTransportVehicleCategories()
        {
            // Categories are labelled by CategoryDescription and get the same "0" placeholder as
            // the other helpers.
            var items = _transportVehicleCategoryService.GetAllTranportVehicleCategories().Select(x => new SelectListItem
            {
                Text = x.CategoryDescription,
                Value = x.Id.ToString()
            }).ToList();

            items.Insert(0, new SelectListItem
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0"
            });

            return items;
        }
        #endregion
    }
}
