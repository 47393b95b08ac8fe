/*
 * Builds the linked country, city and town drop-down lists for a region model and for a region
 * search list model. Each method fills the countries first, takes the first selected country to
 * load its cities, then takes the first selected city to load its towns, so each list depends on
 * the selection made in the one above it. Every city and town list gets a prompt at index 0 with
 * an empty Value, and its text comes from the localization service. The two methods run the same
 * steps and differ only in which id properties of the model they read.
 */
using System;
using System.Linq;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Regions;

namespace CaldeTec.Web.Factories.Concrete
{
    public class RegionModelFactory : IRegionModelFactory
    {
        #region Constructors

        /// <summary>
        /// The three services are the only state the factory holds, and both Prepare methods use
        /// them on every call.
        /// </summary>
        public RegionModelFactory(ICountryService countryService, ICityTownService cityTownService, ILocalizationService localizationService)
        {
            _countryService = countryService;
            _cityTownService = cityTownService;
            _localizationService = localizationService;
        }

        #endregion

        #region Methods

        public void PrepareRegionModel(RegionModel model)
        {
            // An explicit CountryId decides which country is selected. Without one, each country's
            // PreSelected flag decides, so more than one item can be marked, and only the first of
            // them drives the city list.
            model.AvailableCountries = _countryService
                .GetAllCountries("", true, 0, int.MaxValue)
                .Select(x => new System.Web.Mvc.SelectListItem { Selected = model.CountryId.HasValue ? model.CountryId.Value == x.Id : x.PreSelected, Text = x.CountryName, Value = x.Id.ToString() })
                .ToList();

            var selectedCountry = model.AvailableCountries.FirstOrDefault(x => x.Selected);
            // The Value was built with Id.ToString(), so Convert.ToInt32 reads the id back. The
            // blank check skips loading cities when no country is selected.
            if (selectedCountry != null && !String.IsNullOrWhiteSpace(selectedCountry.Value))
            {
                //cities
                var cities = _cityTownService.GetAllCities(Convert.ToInt32(selectedCountry.Value), null, 0, int.MaxValue)
                   .Select(x => new System.Web.Mvc.SelectListItem { Selected = model.CityId.HasValue ? model.CityId.Value == x.Id : false, Text = x.CityName, Value = x.Id.ToString() });
                model.AvailableCities = cities.ToList();
                // The prompt is selected only when CityId is empty. If CityId is set but matches
                // no city of this country, then neither the prompt nor any city is selected, and
                // the towns fall through to the choose-a-city prompt.
                model.AvailableCities.Insert(0, new System.Web.Mvc.SelectListItem
                {
                    Selected = !model.CityId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = "",
                });

            }
            else
                model.AvailableCities.Insert(0, new System.Web.Mvc.SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.Country"),
                    Value = "",
                });

            // Both the no-country path above and the no-city path below insert into the lists the
            // model already carries, so AvailableCities and AvailableTowns must be non-null when
            // the model is passed in. For example, if CityId is null, the selected prompt has
            // Value "", and the towns list gets only its prompt. If CityId is 12 and matches a
            // city, the towns of city 12 are loaded.
            var selectedCity = model.AvailableCities.FirstOrDefault(x => x.Selected);
            if (selectedCity != null && !String.IsNullOrWhiteSpace(selectedCity.Value))
            {
                var towns = _cityTownService.GetAllTowns(Convert.ToInt32(selectedCity.Value), null, 0, int.MaxValue)
                   .Select(x => new System.Web.Mvc.SelectListItem { Selected = model.TownId.HasValue ? model.TownId.Value == x.Id : false, Text = x.TownName, Value = x.Id.ToString() });
                model.AvailableTowns = towns.ToList();
                // Like the city prompt, this item is selected only when no TownId was given. A
                // TownId that matches no town leaves every item in the list unselected.
                model.AvailableTowns.Insert(0, new System.Web.Mvc.SelectListItem
                {
                    Selected = !model.TownId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = "",
                });
            }
            else
                model.AvailableTowns.Insert(0, new System.Web.Mvc.SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.City"),
                    Value = "",
                });
        }

        /// <summary>
        /// Follows the same steps as PrepareRegionModel, but reads SearchCountryId, SearchCityId
        /// and SearchTownId. The same non-null precondition holds for the city and town lists.
        /// </summary>
        public void PrepareRegionListModel(RegionListModel model)
        {
            model.AvailableCountries = _countryService
                .GetAllCountries("", true, 0, int.MaxValue)
                .Select(x => new System.Web.Mvc.SelectListItem { Selected = model.SearchCountryId.HasValue ? model.SearchCountryId.Value == x.Id : x.PreSelected, Text = x.CountryName, Value = x.Id.ToString() })
                .ToList();

            var selectedCountry = model.AvailableCountries.FirstOrDefault(x => x.Selected);
            if (selectedCountry != null && !String.IsNullOrWhiteSpace(selectedCountry.Value))
            {
                //cities
                var cities = _cityTownService.GetAllCities(Convert.ToInt32(selectedCountry.Value), null, 0, int.MaxValue)
                   .Select(x => new System.Web.Mvc.SelectListItem { Selected = model.SearchCityId.HasValue ? model.SearchCityId.Value == x.Id : false, Text = x.CityName, Value = x.Id.ToString() });
                model.AvailableCities = cities.ToList();
                model.AvailableCities.Insert(0, new System.Web.Mvc.SelectListItem
                {
                    Selected = !model.SearchCityId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = "",
                });
            }
            else
                model.AvailableCities.Insert(0, new System.Web.Mvc.SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.Country"),
                    Value = "",
                });

            var selectedCity = model.AvailableCities.FirstOrDefault(x => x.Selected);
            if (selectedCity != null && !String.IsNullOrWhiteSpace(selectedCity.Value))
            {
                var towns = _cityTownService.GetAllTowns(Convert.ToInt32(selectedCity.Value), null, 0, int.MaxValue)
                   .Select(x => new System.Web.Mvc.SelectListItem { Selected = model.SearchTownId.HasValue ? model.SearchTownId.Value == x.Id : false, Text = x.TownName, Value = x.Id.ToString() });
                model.AvailableTowns = towns.ToList();
                model.AvailableTowns.Insert(0, new System.Web.Mvc.SelectListItem
                {
                    Selected = !model.SearchTownId.HasValue,
                    Text = _localizationService.GetResource("Web.Common.Choose"),
                    Value = "",
                });
            }
            else
                model.AvailableTowns.Insert(0, new System.Web.Mvc.SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Common.Choose.City"),
                    Value = "",
                });
        }

        #endregion

        #region Fields

        /// <summary>
        /// These fields are assigned once in the constructor and are only read after that.
        /// </summary>
        private readonly ICountryService _countryService;
        private readonly ICityTownService _cityTownService;
        private readonly ILocalizationService _localizationService;

        #endregion
    }
}
