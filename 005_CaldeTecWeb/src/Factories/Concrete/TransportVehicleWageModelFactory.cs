/*
 * Fills the dropdown option lists on the transport-vehicle wage view models from the vehicle,
 * type, category and region services, for a search list page and for an edit form. Each option's
 * selected flag is computed by comparing its entity id with an id already set on the model, so
 * callers must set those ids before calling. The list method prepends a localized "All" entry with
 * an empty value, selected only when the matching search id has no value. The form method prepends
 * a localized "Choose" entry instead and also sets the effective date.
 */
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Regions;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Core.Domain.TransportVehicles;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Keeps only the injected services, and every call queries them again, so the lists reflect
    /// the current data each time a model is prepared.
    /// </summary>
    public class TransportVehicleWageModelFactory : ITransportVehicleWageModelFactory
    {
         #region Fields
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ILocalizationService _localizationService;
        private readonly IRegionService _regionService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;
        #endregion

        #region Constructors

        /// <summary>
        /// The services are stored exactly as passed in and are first used when one of the prepare
        /// methods runs.
        /// </summary>
        public TransportVehicleWageModelFactory(ILocalizationService localizationService,
            ITransportVehicleService transportVehicleService, IRegionService regionService,
            ITransportVehicleTypeService transportVehicleTypeService, ITransportVehicleCategoryService transportVehicleCategoryService)
        {
            this._localizationService = localizationService;
            this._transportVehicleService = transportVehicleService;
            _regionService = regionService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
        }


        #endregion

        /// <summary>
        /// Builds the three search filters, each ordered with the "All" entry first and then items
        /// in service order. For example, with SearchTransportVehicleTypeId null, no type item
        /// matches because a null nullable never equals an int, so only "All" is selected. With the
        /// id set to 3, the item whose Value is "3" is selected and "All" is not.
        /// </summary>
        public void PrepareTransportVehicleWageListModel(TransportVehicleWageListModel model)
        {
            model.AvailableTransportVehicleTypes = _transportVehicleTypeService
                .GetAllTransportVehicleTypes().Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = model.SearchTransportVehicleTypeId == x.Id,
                        Text = x.VehicleTypeDescription,
                        Value = x.Id.ToString()
                    };

                }).ToList();
            //insert special item for "All"
            model.AvailableTransportVehicleTypes.Insert(0, new SelectListItem
            {
                Selected = !model.SearchTransportVehicleTypeId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });


            // Category text joins code and description, so code "A1" with description "Truck"
            // shows as "A1 (Truck)".
            model.AvailableTransportVehicleCategories = _transportVehicleCategoryService
                .GetAllTranportVehicleCategories().Select(x =>
                {
                    return new SelectListItem
                    {
                        Selected = model.SearchCategoryId == x.Id,
                        Text = x.CategoryCode + " (" + x.CategoryDescription + ")",
                        Value = x.Id.ToString()
                    };

                }).ToList();
            //insert special item for "All"
            model.AvailableTransportVehicleCategories.Insert(0, new SelectListItem
            {
                Selected = !model.SearchCategoryId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            // Same pattern as the two lists above, written with an expression lambda; region
            // options show the region name.
            model.AvailableRegions = _regionService.GetAllRegions().Select(d => new SelectListItem
            {
                Text = d.Name,
                Value = d.Id.ToString(),
                Selected = model.SearchRegionId == d.Id
            }).ToList();
            //insert special item for "All"
            model.AvailableRegions.Insert(0, new SelectListItem { Text = _localizationService.GetResource("Web.Common.All"), Value = "", Selected = !model.SearchRegionId.HasValue });
        }
        /// <summary>
        /// Rebuilds all four option lists on every call, replacing any lists already on the model,
        /// so it can be called again when a posted form is redisplayed.
        /// </summary>
        public void PrepareTransportVehicleWageModel(TransportVehicleWageModel model,
          TransportVehicleWage transportVehicleWage)
        {
            // Vehicles are requested with showActive set to true, and each option shows the plate
            // number.
            var transportVehicles = _transportVehicleService.GetAllTransportVehicles(showActive: true);
            model.AvailableTransportVehicles = transportVehicles.Select(x =>
            {
                return new SelectListItem
                {
                    Selected = model.TransportVehicleId == x.Id,
                    Text = x.VehiclePlateNumber,
                    Value = x.Id.ToString()
                };

            }).ToList();

            // Unlike the list page's "All" entry, this placeholder is flagged selected no matter
            // what, so it carries Selected alongside any item that matches TransportVehicleId.
            model.AvailableTransportVehicles.Insert(0, new SelectListItem()
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            var transportVehicleTypes = _transportVehicleTypeService.GetAllTransportVehicleTypes();
            model.AvailableTransportVehicleTypes = transportVehicleTypes.Select(x =>
            {
                return new SelectListItem
                {
                    Selected = model.TransportVehicleTypeId == x.Id,
                    Text = x.VehicleTypeDescription,
                    Value = x.Id.ToString()
                };

            }).ToList();

            model.AvailableTransportVehicleTypes.Insert(0, new SelectListItem()
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            // Uses the same "code (description)" text format as the search list's category filter.
            var categorys = _transportVehicleCategoryService.GetAllTranportVehicleCategories();
            model.AvailableCategories = categorys.Select(x =>
            {
                return new SelectListItem
                {
                    Selected = model.TransportVehicleCategoryId == x.Id,
                    Text = x.CategoryCode + " (" + x.CategoryDescription + ")",
                    Value = x.Id.ToString()
                };

            }).ToList();

            model.AvailableCategories.Insert(0, new SelectListItem()
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });

            var regions = _regionService.GetAllRegions();
            model.AvailableRegions = regions.Select(x =>
            {
                return new SelectListItem
                {
                    Selected = model.RegionId == x.Id,
                    Text = x.Name,
                    Value = x.Id.ToString()
                };
            }).ToList();
            model.AvailableRegions.Insert(0, new SelectListItem()
            {
                Selected = true,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = ""
            });
            // A null wage, as for a new record, gets the current local time, and an existing wage
            // keeps its stored date. Either way this overwrites any EffectiveDate already on the
            // model.
            model.EffectiveDate = transportVehicleWage == null ? DateTime.Now : transportVehicleWage.EffectiveDate;
        }
    }
}
