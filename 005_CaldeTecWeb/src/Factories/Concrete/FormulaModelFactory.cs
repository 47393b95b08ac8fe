/*
 * Builds the view models for formula screens by filling dropdown option lists and help texts from
 * domain services. Three public entry points serve an edit form (PrepareFormulaModel), a search
 * list (PrepareFormulaListModel) and a simulation page (LoadFormulateSimulateModel). The first two
 * follow the same path: regions, then transport destinations narrowed to the chosen region and to
 * loading destinations, then vehicle types, each with a localized placeholder put in front. The
 * simulation path reads every lookup list once and passes the same lists to one private loader per
 * formula section, which fills that section's sub-model using the GetAvailable* builders. Only the
 * injected services are kept between calls, and each call overwrites the model properties it sets.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Formulas;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.Promotions;
using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Formulas;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Materials;
using CaldeTec.Services.Promotions;
using CaldeTec.Services.Regions;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Formulas;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Web.Constants.FormulaParameters;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Holds no per-request state, so one instance can serve many calls. Every public method
    /// changes the model passed in rather than returning a new one.
    /// </summary>
    public class FormulaModelFactory : IFormulaModelFactory
    {
        #region Fields

        /// <summary>
        /// Lookup services passed in through the constructor. Each one is only read from here, to
        /// fetch the lists that become dropdown options or formula texts.
        /// </summary>
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly IRegionService _regionService;
        /// <summary>
        /// Supplies every user-visible label this class produces: the "Choose" and "All"
        /// placeholders and the required or optional field hints.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        private readonly IFormulaParameterService _formulaParameterService;
        private readonly IFormulaMathOperatorService _formulaMathOperatorService;
        private readonly ITransportVehicleTypeService _transportVehicleTypeService;
        private readonly ITransportVehicleService _transportVehicleService;
        private readonly ITransportVehicleCategoryService _transportVehicleCategoryService;
        private readonly IMaterialProductGroupService _materialProductGroupService;
        private readonly ICityTownService _cityTownService;
        private readonly IPromotionTypeService _promotionTypeService;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// Stores each service without any null check, so a missing dependency only shows up when a
        /// method first uses it.
        /// </summary>
        public FormulaModelFactory(
            ITransportDestinationService transportDestinationService,
            IRegionService regionService,
            ILocalizationService localizationService,
            IFormulaParameterService formulaParameterService,
            IFormulaMathOperatorService formulaMathOperatorService,
            ITransportVehicleTypeService transportVehicleTypeService,
            ITransportVehicleService transportVehicleService,
            ITransportVehicleCategoryService transportVehicleCategoryService,
            IMaterialProductGroupService materialProductGroupService,
            ICityTownService cityTownService,
            IPromotionTypeService promotionTypeService)
        {
            _transportDestinationService = transportDestinationService;
            _regionService = regionService;
            _localizationService = localizationService;
            _formulaParameterService = formulaParameterService;
            _formulaMathOperatorService = formulaMathOperatorService;
            _transportVehicleTypeService = transportVehicleTypeService;
            _transportVehicleService = transportVehicleService;
            _transportVehicleCategoryService = transportVehicleCategoryService;
            _materialProductGroupService = materialProductGroupService;
            _cityTownService = cityTownService;
            _promotionTypeService = promotionTypeService;
        }

        #endregion Ctor

        #region Public Methods

        /// <summary>
        /// Prepare the Formula model
        /// </summary>
        /// <param name="model">Model</param>
        public void PrepareFormulaModel(FormulaModel model)
        {
            //prepare available regions
            var regionList = _regionService.GetAllRegions();
            // Marks an entry Selected only when its Id equals model.RegionId. The form therefore
            // shows the region already saved on the model, and a null RegionId matches no entry.
            model.AvailableRegions = regionList
                .Select(x =>
                    new SelectListItem
                    {
                        Selected = model.RegionId == x.Id,
                        Text = x.Name,
                        Value = x.Id.ToString(),
                    })
                .ToList();
            // The placeholder goes at index 0 after the list is built, so it always comes first.
            // It is selected only when no region is set, which means exactly one entry is selected
            // whenever RegionId is null or matches a listed region. Its empty Value lets an
            // unselected post bind as null to a nullable id.
            model.AvailableRegions.Insert(
                0,
                new SelectListItem
                {
                    Selected = model.RegionId == null,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = string.Empty
                });

            //prepare available transport destinations
            int[] regionIds = model.RegionId != null ? new[] { model.RegionId.Value } : null;
            // Passes a single-element id array when a region is chosen, and null when none is. For
            // example, RegionId 7 becomes { 7 }, which narrows the destinations to that region.
            // What null does is left to the service.
            var transportDestinationList = _transportDestinationService
                .GetAllTransportDestinations(regionIds: regionIds);
            // Keeps only destinations flagged IsLoadingDestination and labels each one with its
            // location code, name, town and city. For code "A1", name "Depot", town "T" and city
            // "C" the text is "A1 - Depot (T / C)". A blank or whitespace code drops the prefix,
            // which gives "Depot (T / C)".
            model.AvailableTransportDestinations = transportDestinationList
                .Where(x => x.IsLoadingDestination)
                .Select(x =>
                    new SelectListItem
                    {
                        Selected = model.TransportDestinationId == x.Id,
                        Text = $"{(string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? string.Empty : $"{x.CustomerLocationCode} - ")}{x.DestinationName} ({x.Town.TownName} / {x.City.CityName})",
                        Value = x.Id.ToString(),
                    })
                .ToList();
            // Adds the same "Choose" placeholder as for regions, selected only when
            // TransportDestinationId is null.
            model.AvailableTransportDestinations.Insert(
                0,
                new SelectListItem
                {
                    Selected = model.TransportDestinationId == null,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = string.Empty
                });

            //prepare available transport vehicle types
            var transportVehicleTypeList = _transportVehicleTypeService.GetAllTransportVehicleTypes(showActive: false);
            // Passes showActive: false when fetching vehicle types, then marks selected the type
            // that matches model.TransportVehicleTypeId.
            model.AvailableTransportVehicleTypes = transportVehicleTypeList
                .Select(x =>
                    new SelectListItem
                    {
                        Selected = model.TransportVehicleTypeId == x.Id,
                        Text = x.VehicleTypeDescription,
                        Value = x.Id.ToString(),
                    })
                .ToList();
            // Placeholder for vehicle types, built the same way as the ones above.
            model.AvailableTransportVehicleTypes.Insert(
                0,
                new SelectListItem
                {
                    Selected = model.TransportVehicleTypeId == null,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = string.Empty
                });

            //prepare formula parameters
            var formulaParameterList = _formulaParameterService.GetFormulaParameters();
            // Maps each formula parameter and operator into its model with the ToModel extension.
            // Unlike the dropdowns, these lists get no placeholder and no selection.
            model.FormulaParameterModels = formulaParameterList
                .Select(x => x.ToModel<FormulaParameter, FormulaParameterModel>())
                .ToList();

            //prepare formula math operators
            var formulaMathOperatorList = _formulaMathOperatorService.GetFormulaMathOperators();
            model.FormulaMathOperatorModels = formulaMathOperatorList
                .Select(x => x.ToModel<FormulaMathOperator, FormulaMathOperatorModel>())
                .ToList();
        }

        /// <summary>
        /// Prepare the Formula list model
        /// </summary>
        /// <param name="model">Model</param>
        public void PrepareFormulaListModel(FormulaListModel model)
        {
            //prepare available regions
            var regionList = _regionService.GetAllRegions();
            // Mirrors the edit form but reads the Search* properties, because this model drives a
            // filter rather than a record being edited.
            model.AvailableRegions = regionList
                .Select(x =>
                    new SelectListItem
                    {
                        Selected = model.SearchRegionId == x.Id,
                        Text = x.Name,
                        Value = x.Id.ToString(),
                    })
                .ToList();
            // Uses the "All" resource instead of "Choose". Here an empty value means the search
            // applies no region filter. It is selected when SearchRegionId is null.
            model.AvailableRegions.Insert(
                0,
                new SelectListItem
                {
                    Selected = model.SearchRegionId == null,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = string.Empty
                });

            //prepare available transport destinations
            int[] regionIds = model.SearchRegionId != null ? new[] { model.SearchRegionId.Value } : null;
            // The destination filter follows the region search field: SearchRegionId 3 becomes { 3
            // }, and null is passed when no region is searched.
            var transportDestinationList = _transportDestinationService
                .GetAllTransportDestinations(regionIds: regionIds);
            // Uses the same loading-destination filter and "code - name (town / city)" label as
            // the edit form, so both screens list the same destinations for the same region.
            model.AvailableTransportDestinations = transportDestinationList
                .Where(x => x.IsLoadingDestination)
                .Select(x =>
                    new SelectListItem
                    {
                        Selected = model.SearchTransportDestinationId == x.Id,
                        Text = $"{(string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? string.Empty : $"{x.CustomerLocationCode} - ")}{x.DestinationName} ({x.Town.TownName} / {x.City.CityName})",
                        Value = x.Id.ToString(),
                    })
                .ToList();
            // The "All" entry for destinations, selected when SearchTransportDestinationId is
            // null.
            model.AvailableTransportDestinations.Insert(
                0,
                new SelectListItem
                {
                    Selected = model.SearchTransportDestinationId == null,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = string.Empty
                });

            //prepare available transport vehicle types
            var transportVehicleTypeList = _transportVehicleTypeService.GetAllTransportVehicleTypes(showActive: false);
            // Vehicle types for the search filter, selected by SearchTransportVehicleTypeId.
            model.AvailableTransportVehicleTypes = transportVehicleTypeList
                .Select(x =>
                    new SelectListItem
                    {
                        Selected = model.SearchTransportVehicleTypeId == x.Id,
                        Text = x.VehicleTypeDescription,
                        Value = x.Id.ToString(),
                    })
                .ToList();
            // The "All" entry for vehicle types, which ends the list preparation. This method
            // fills no formula parameter or operator lists.
            model.AvailableTransportVehicleTypes.Insert(
                0,
                new SelectListItem
                {
                    Selected = model.SearchTransportVehicleTypeId == null,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = string.Empty
                });
        }

        /// <summary>
        /// Load data to Formulate simulate model
        /// </summary>
        public void LoadFormulateSimulateModel(FormulaSimulateModel model)
        {
            // Every lookup list is read once and turned into a list with ToList, so the loaders
            // below share the same in-memory data and do not query again for each section. The
            // sections only read these lists, so the order of the loader calls does not change
            // what they produce.
            var formulaParameterList = _formulaParameterService.GetFormulaParameters()
                .ToList();
            var transportVehicleList = _transportVehicleService
                .GetAllTransportVehicles(showActive: false)
                .ToList();
            // Unlike the edit and list screens, destinations here are fetched without a region
            // filter and are not limited to loading destinations. The simulation dropdowns
            // therefore offer every destination the service returns.
            var transportDestinationList = _transportDestinationService
                .GetAllTransportDestinations()
                .ToList();
            var transportVehicleTypeList = _transportVehicleTypeService
                .GetAllTransportVehicleTypes(showActive: false)
                .ToList();
            var regionList = _regionService
                .GetAllRegions()
                .ToList();
            var transportVehicleCategoryList = _transportVehicleCategoryService
                .GetAllTranportVehicleCategories()
                .ToList();
            var materialProductGroupList = _materialProductGroupService.GetAllMaterialProductGroups()
                .ToList();
            // Only cities are read from the city/town service, because only the kilometer bonus
            // section needs a city list.
            var cityList = _cityTownService.GetAllCities().ToList();
            var promotionTypeList = _promotionTypeService
                .GetAllPromotionTypes()
                .ToList();

            // Each loader writes into its own sub-model of the simulation model. Those sub-models
            // must already exist, because the loaders set their properties directly.
            LoadWageDeductionModel(
                transportVehicleList,
                formulaParameterList,
                model.WageDeductionModel);

            LoadFuelDifferenceModel(
                transportVehicleList,
                formulaParameterList,
                model.FuelDifferenceModel);

            LoadTollFeeModel(
                transportVehicleList,
                formulaParameterList,
                model.TollFeeModel);

            // The service bonus section is the first one that also needs destinations, so it gets
            // the shared destination list as well as the vehicles.
            LoadServiceBonusModel(
                transportVehicleList,
                transportDestinationList,
                formulaParameterList,
                model.ServiceBonusModel);

            // The wage section takes the most lookups besides promotion: vehicles, vehicle types,
            // regions and vehicle categories.
            LoadWageModel(
                transportVehicleList,
                transportVehicleTypeList,
                regionList,
                transportVehicleCategoryList,
                formulaParameterList,
                model.WageModel);

            LoadKilometerBonusModel(
               transportVehicleList,
               materialProductGroupList,
               cityList,
               formulaParameterList,
               model.KilometerBonusModel);

            // The promotion section reuses the type, region, destination and product group lists
            // already loaded for the other sections.
            LoadPromotionBonusModel(
               promotionTypeList,
               transportVehicleList,
               transportVehicleTypeList,
               regionList,
               transportDestinationList,
               materialProductGroupList,
               formulaParameterList,
               model.PromotionBonusModel);
        }

        #endregion Public Methods

        #region Utilities

        /// <summary>
        /// Fills the wage-deduction section. The two date fields get the required hint, the vehicle
        /// field gets the optional hint, and the formula text comes from the parameter matched by
        /// the WAGE_CUT constant.
        /// </summary>
        private void LoadWageDeductionModel(
            IList<TransportVehicle> transportVehicleList,
            IList<FormulaParameter> formulaParameterList,
            WageDeductionModel model)
        {
            // The two hints are fetched again in every section loader rather than once per
            // simulation call. Each loader gets its own copies.
            var optionalDescription = _localizationService.GetResource("Web.Common.Descriptions.OptionalField");
            var requiredDescription = _localizationService.GetResource("Web.Common.Descriptions.RequiredField");

            // Both date bounds are marked required in every section, while every dropdown is
            // marked optional.
            model.DateFromDescription = requiredDescription;
            model.DateToDescription = requiredDescription;

            model.AvailableTransportVehicles = GetAvailableTransportVehicles(transportVehicleList);
            model.TransportVehicleIdDescription = optionalDescription;

            // Takes the first parameter whose upper-cased SqlFunctionName contains the constant.
            // The name's case does not matter, but the constant is used as it stands. If several
            // names contain it, the list order decides which one wins. If none does,
            // FirstOrDefault returns null and reading Description throws.
            model.FormulaDescription = formulaParameterList
                .FirstOrDefault(x => x.SqlFunctionName.ToUpper().Contains(FormulaParameterFunctionName.WAGE_CUT))
                .Description;
        }

        /// <summary>
        /// Same pattern as the wage deduction section, but the formula text is matched with the
        /// FUEL_DIFF constant.
        /// </summary>
        private void LoadFuelDifferenceModel(
            IList<TransportVehicle> transportVehicleList,
            IList<FormulaParameter> formulaParameterList,
            FuelDifferenceModel model)
        {
            var optionalDescription = _localizationService.GetResource("Web.Common.Descriptions.OptionalField");
            var requiredDescription = _localizationService.GetResource("Web.Common.Descriptions.RequiredField");

            model.DateFromDescription = requiredDescription;
            model.DateToDescription = requiredDescription;

            model.AvailableTransportVehicles = GetAvailableTransportVehicles(transportVehicleList);
            model.TransportVehicleIdDescription = optionalDescription;

            // This is a substring test, so any function name that contains FUEL_DIFF qualifies;
            // the first one in list order is used.
            model.FormulaDescription = formulaParameterList
                .FirstOrDefault(x => x.SqlFunctionName.ToUpper().Contains(FormulaParameterFunctionName.FUEL_DIFF))
                .Description;
        }

        /// <summary>
        /// Same pattern again for the toll fee section, matched with the TOLL_FEE constant.
        /// </summary>
        private void LoadTollFeeModel(
            IList<TransportVehicle> transportVehicleList,
            IList<FormulaParameter> formulaParameterList,
            TollFeeModel model)
        {
            var optionalDescription = _localizationService.GetResource("Web.Common.Descriptions.OptionalField");
            var requiredDescription = _localizationService.GetResource("Web.Common.Descriptions.RequiredField");

            model.DateFromDescription = requiredDescription;
            model.DateToDescription = requiredDescription;

            model.AvailableTransportVehicles = GetAvailableTransportVehicles(transportVehicleList);
            model.TransportVehicleIdDescription = optionalDescription;

            model.FormulaDescription = formulaParameterList
                .FirstOrDefault(x => x.SqlFunctionName.ToUpper().Contains(FormulaParameterFunctionName.TOLL_FEE))
                .Description;
        }

        /// <summary>
        /// The service bonus section adds a destination dropdown next to the vehicle dropdown, and
        /// both are optional.
        /// </summary>
        private void LoadServiceBonusModel(
            IList<TransportVehicle> transportVehicleList,
            IList<TransportDestination> transportDestinationList,
            IList<FormulaParameter> formulaParameterList,
            ServiceBonusModel model)
        {
            var optionalDescription = _localizationService.GetResource("Web.Common.Descriptions.OptionalField");
            var requiredDescription = _localizationService.GetResource("Web.Common.Descriptions.RequiredField");

            model.DateFromDescription = requiredDescription;
            model.DateToDescription = requiredDescription;

            model.AvailableTransportVehicles = GetAvailableTransportVehicles(transportVehicleList);
            model.TransportVehicleIdDescription = optionalDescription;

            // These destinations are labelled by name only, without the code, town and city used
            // on the edit and list screens.
            model.AvailableTransportDestinations = GetAvailableTransportDestinations(transportDestinationList);
            model.TransportDestinationIdDescription = optionalDescription;

            // Matches the BONUS constant as a substring. Because the first match in list order
            // wins, a parameter whose name merely contains that text and appears earlier would be
            // picked instead.
            model.FormulaDescription = formulaParameterList
                .FirstOrDefault(x => x.SqlFunctionName.ToUpper().Contains(FormulaParameterFunctionName.BONUS))
                .Description;
        }

        /// <summary>
        /// The wage section offers four optional filters: vehicle, vehicle type, region and vehicle
        /// category.
        /// </summary>
        private void LoadWageModel(
            IList<TransportVehicle> transportVehicleList,
            IList<TransportVehicleType> transportVehicleTypeList,
            IList<Region> regionList,
            IList<TransportVehicleCategory> transportVehicleCategoryList,
            IList<FormulaParameter> formulaParameterList,
            WageModel model)
        {
            var optionalDescription = _localizationService.GetResource("Web.Common.Descriptions.OptionalField");
            var requiredDescription = _localizationService.GetResource("Web.Common.Descriptions.RequiredField");

            model.DateFromDescription = requiredDescription;
            model.DateToDescription = requiredDescription;

            model.AvailableTransportVehicles = GetAvailableTransportVehicles(transportVehicleList);
            model.TransportVehicleIdDescription = optionalDescription;

            model.AvailableTransportVehicleTypes = GetAvailableTransportVehicleTypes(transportVehicleTypeList);
            model.TransportVehicleTypeIdDescription = optionalDescription;

            model.AvailableRegions = GetAvailableRegions(regionList);
            model.RegionIdDescription = optionalDescription;

            model.AvailableTransportVehicleCategories = GetAvailableTransportVehicleCategories(transportVehicleCategoryList);
            model.TransportVehicleCategoryIdDescription = optionalDescription;

            // Uses the WAGE constant with the same first-substring-match rule. Parameter order
            // therefore matters if another function name also contains that text.
            model.FormulaDescription = formulaParameterList
                .FirstOrDefault(x => x.SqlFunctionName.ToUpper().Contains(FormulaParameterFunctionName.WAGE))
                .Description;
        }

        /// <summary>
        /// The kilometer bonus section sets each hint before its list. The order has no effect,
        /// since the two properties are independent.
        /// </summary>
        private void LoadKilometerBonusModel(
            IList<TransportVehicle> transportVehicleList,
            IList<MaterialProductGroup> materialProductGroupList,
            IList<City> cityList,
            IList<FormulaParameter> formulaParameterList,
            KilometerBonusModel model)
        {
            var optionalDescription = _localizationService.GetResource("Web.Common.Descriptions.OptionalField");
            var requiredDescription = _localizationService.GetResource("Web.Common.Descriptions.RequiredField");

            model.DateFromDescription = requiredDescription;
            model.DateToDescription = requiredDescription;

            model.TransportVehicleIdDescription = optionalDescription;
            model.AvailableTransportVehicles = GetAvailableTransportVehicles(transportVehicleList);

            model.MaterialProductGroupIdDescription = optionalDescription;
            model.AvailableMaterialProductGroups = GetAvailableMaterialProductGroups(materialProductGroupList);

            model.CityIdDescription = optionalDescription;
            model.AvailableCities = GetAvailableCities(cityList);

            // Matched with the KM_BONUS constant.
            model.FormulaDescription = formulaParameterList
                .FirstOrDefault(x => x.SqlFunctionName.ToUpper().Contains(FormulaParameterFunctionName.KM_BONUS))
                .Description;
        }

        /// <summary>
        /// The promotion section has the most dropdowns, six in all, each marked optional.
        /// </summary>
        private void LoadPromotionBonusModel(
            IList<PromotionType> promotionTypeList,
            IList<TransportVehicle> transportVehicleList,
            IList<TransportVehicleType> transportVehicleTypeList,
            IList<Region> regionList,
            IList<TransportDestination> transportDestinationList,
            IList<MaterialProductGroup> materialProductGroupList,
            IList<FormulaParameter> formulaParameterList,
            PromotionBonusModel model)
        {
            var optionalDescription = _localizationService.GetResource("Web.Common.Descriptions.OptionalField");
            var requiredDescription = _localizationService.GetResource("Web.Common.Descriptions.RequiredField");

            model.DateFromDescription = requiredDescription;
            model.DateToDescription = requiredDescription;

            model.AvailablePromotionTypes = GetAvailablePromotionTypes(promotionTypeList);
            model.PromotionTypeIdDescription = optionalDescription;

            model.AvailableTransportVehicles = GetAvailableTransportVehicles(transportVehicleList);
            model.TransportVehicleIdDescription = optionalDescription;

            model.AvailableTransportVehicleTypes = GetAvailableTransportVehicleTypes(transportVehicleTypeList);
            model.TransportVehicleTypeIdDescription = optionalDescription;

            model.AvailableRegions = GetAvailableRegions(regionList);
            model.RegionIdDescription = optionalDescription;

            model.AvailableTransportDestinations = GetAvailableTransportDestinations(transportDestinationList);
            model.TransportDestinationIdDescription = optionalDescription;

            model.AvailableMaterialProductGroups = GetAvailableMaterialProductGroups(materialProductGroupList);
            model.MaterialProductGroupIdDescription = optionalDescription;

            // Matched with the PROMOTION constant, using the same rule and the same failure when
            // nothing matches.
            model.FormulaDescription = formulaParameterList
                .FirstOrDefault(x => x.SqlFunctionName.ToUpper().Contains(FormulaParameterFunctionName.PROMOTION))
                .Description;
        }

        /// <summary>
        /// Lists vehicles by plate number, with the Id as value. No item is marked selected except
        /// the placeholder.
        /// </summary>
        private IList<SelectListItem> GetAvailableTransportVehicles(
            IList<TransportVehicle> transportVehicleList)
        {
            var availableTransportVehicles = transportVehicleList
                .Select(x => new SelectListItem
                {
                    Text = x.VehiclePlateNumber,
                    Value = x.Id.ToString(),
                })
                .ToList();

            // Every GetAvailable* builder puts a "Choose" placeholder at index 0 with Value "0"
            // and Selected set to true. An untouched dropdown therefore posts 0 rather than an
            // empty string, unlike the edit and list screens, where the placeholder posts empty.
            // An empty source list still yields a one-item list that holds only the placeholder.
            availableTransportVehicles.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0",
                Selected = true,
            });

            return availableTransportVehicles;
        }

        /// <summary>
        /// Builds destination options from DestinationName alone. Two destinations with the same
        /// name will look identical and differ only in their value.
        /// </summary>
        private IList<SelectListItem> GetAvailableTransportDestinations(
            IList<TransportDestination> transportDestinationList)
        {
            var availableTransportDestinations = transportDestinationList
                .Select(x => new SelectListItem
                {
                    Text = x.DestinationName,
                    Value = x.Id.ToString(),
                })
                .ToList();

            availableTransportDestinations.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0",
                Selected = true,
            });

            return availableTransportDestinations;
        }

        /// <summary>
        /// Lists vehicle types by VehicleTypeDescription, the same text the edit and list screens
        /// show.
        /// </summary>
        private IList<SelectListItem> GetAvailableTransportVehicleTypes(
            IList<TransportVehicleType> transportVehicleTypeList)
        {
            var availableTransportVehicleTypes = transportVehicleTypeList
                .Select(x => new SelectListItem
                {
                    Text = x.VehicleTypeDescription,
                    Value = x.Id.ToString(),
                })
                .ToList();

            availableTransportVehicleTypes.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0",
                Selected = true,
            });

            return availableTransportVehicleTypes;
        }

        /// <summary>
        /// Lists regions by Name, the same text as the edit and list screens, but with the "0"
        /// placeholder.
        /// </summary>
        private IList<SelectListItem> GetAvailableRegions(
            IList<Region> regionList)
        {
            var availableRegions = regionList
                .Select(x => new SelectListItem
                {
                    Text = x.Name,
                    Value = x.Id.ToString(),
                })
                .ToList();

            availableRegions.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0",
                Selected = true,
            });

            return availableRegions;
        }

        /// <summary>
        /// Lists categories by CategoryDescription, with a placeholder valued "0".
        /// </summary>
        private IList<SelectListItem> GetAvailableTransportVehicleCategories(
            IList<TransportVehicleCategory> transportVehicleCategoryList)
        {
            var availableTransportVehicleCategories = transportVehicleCategoryList
                .Select(x => new SelectListItem
                {
                    Text = x.CategoryDescription,
                    Value = x.Id.ToString(),
                })
                .ToList();

            availableTransportVehicleCategories.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0",
                Selected = true,
            });

            return availableTransportVehicleCategories;
        }

        /// <summary>
        /// Lists material product groups by ProductGroupName. The kilometer bonus and promotion
        /// sections both use it.
        /// </summary>
        private IList<SelectListItem> GetAvailableMaterialProductGroups(
            IList<MaterialProductGroup> materialProductGroupList)
        {
            var availableMaterialProductGroups = materialProductGroupList
                .Select(x => new SelectListItem
                {
                    Text = x.ProductGroupName,
                    Value = x.Id.ToString(),
                })
                .ToList();

            availableMaterialProductGroups.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0",
                Selected = true,
            });

            return availableMaterialProductGroups;
        }

        /// <summary>
        /// Lists cities by CityName, for the kilometer bonus section only.
        /// </summary>
        private IList<SelectListItem> GetAvailableCities(
            IList<City> cityList)
        {
            var availableCities = cityList
                .Select(x => new SelectListItem
                {
                    Text = x.CityName,
                    Value = x.Id.ToString(),
                })
                .ToList();

            availableCities.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0",
                Selected = true,
            });

            return availableCities;
        }

        /// <summary>
        /// Lists promotion types by Name, with the "0" placeholder selected by default.
        /// </summary>
        private IList<SelectListItem> GetAvailablePromotionTypes(
            IList<PromotionType> promotionTypeList)
        {
            var availablePromotionTypes = promotionTypeList
                .Select(x => new SelectListItem
                {
                    Text = x.Name,
                    Value = x.Id.ToString(),
                })
                .ToList();

            availablePromotionTypes.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "0",
                Selected = true,
            });

            return availablePromotionTypes;
        }

        #endregion Utilities
    }
}
