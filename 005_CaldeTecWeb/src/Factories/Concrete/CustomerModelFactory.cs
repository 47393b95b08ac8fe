/*
 * Fills the search and edit models for customers with the option lists their country, city and
 * town dropdowns need, each headed by a localized "All" entry. Both public methods follow the same
 * cascade: countries are always loaded, cities only when a country id is set, and towns only when
 * a city id is set. Each list marks the item whose id equals the model's current value, so a
 * posted-back form shows the same choices again. The two methods differ only in which model
 * properties hold the chosen ids.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Customers;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Factories.Concrete
{
    public class CustomerModelFactory : ICustomerModelFactory
    {
        private readonly ICountryService _countryService;
        private readonly ICityTownService _cityTownService;
        private readonly ILocalizationService _localizationService;

        public CustomerModelFactory(ICountryService countryService,
            ICityTownService cityTownService,
            ILocalizationService localizationService)
        {
            _countryService = countryService;
            _cityTownService = cityTownService;
            _localizationService = localizationService;
        }

        public void PrepareCustomerListModel(CustomerListModel model)
        {
            // Countries are loaded on every call, whatever the model already holds, because the
            // country list is the root of the cascade.
            var countryPagedList = _countryService.GetAllCountries("",true, 0,int.MaxValue);
            // An item is selected when its id equals SearchCountryId; for example, SearchCountryId
            // 5 marks the country with Id 5 and leaves the others unselected.
            model.AvailableCountries = countryPagedList.Select(x => new SelectListItem
            {
                Selected = model.SearchCountryId == x.Id,
                Text = x.CountryName,
                Value = x.Id.ToString()
            }).ToList();
            // The "All" entry goes at index 0 and has an empty Value, which MVC binds back to a
            // null int?, so choosing it clears the country filter; it is selected only when no
            // country id is set.
            model.AvailableCountries.Insert(0,new SelectListItem
            {
                Selected = !model.SearchCountryId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });

            // Cities depend on the chosen country, so without a country no city query runs and
            // AvailableCities keeps whatever the model already held.
            if (model.SearchCountryId.HasValue)
            {
                var cityPagedListInModel = _cityTownService.GetAllCities(model.SearchCountryId, null, 0, int.MaxValue);
                model.AvailableCities = cityPagedListInModel.Select(x => new SelectListItem
                {
                    Selected = model.SearchCityId == x.Id,
                    Text = x.CityName,
                    Value = x.Id.ToString()
                }).ToList();
            }
            // This insert runs whether or not cities were loaded, so the "All" entry is always the
            // first option.
            model.AvailableCities.Insert(0, new SelectListItem
            {
                Selected = !model.SearchCityId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });

            // Towns are looked up by SearchCityId alone; the country id is not passed here, so the
            // city id by itself decides which towns come back.
            if (model.SearchCityId.HasValue)
            {
                var townPagedListInModel = _cityTownService.GetAllTowns(model.SearchCityId, null, 0, int.MaxValue);
                model.AvailableTowns = townPagedListInModel.Select(x => new SelectListItem
                {
                    Selected = model.SearchTownId == x.Id,
                    Text = x.TownName,
                    Value = x.Id.ToString()
                }).ToList();
            }
            model.AvailableTowns.Insert(0, new SelectListItem
            {
                Selected = !model.SearchTownId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });
        }

        /// <summary>
        /// Runs the same country, city and town cascade as PrepareCustomerListModel, but reads the
        /// customer's own CountryId, CityId and TownId in place of the search ids.
        /// </summary>
        public void PrepareCustomerModel(CustomerModel model)
        {
            var countryPagedList = _countryService.GetAllCountries("", true, 0, int.MaxValue);
            model.AvailableCountries = countryPagedList.Select(x => new SelectListItem
            {
                Selected = model.CountryId == x.Id,
                Text = x.CountryName,
                Value = x.Id.ToString()
            }).ToList();
            model.AvailableCountries.Insert(0, new SelectListItem
            {
                Selected = !model.CountryId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });

            // With CountryId 3 and CityId 12, cities are loaded for country 3, the city with Id 12
            // is marked, and the towns of city 12 are loaded next.
            if (model.CountryId.HasValue)
            {
                var cityPagedListInModel = _cityTownService.GetAllCities(model.CountryId, null, 0, int.MaxValue);
                model.AvailableCities = cityPagedListInModel.Select(x => new SelectListItem
                {
                    Selected = model.CityId == x.Id,
                    Text = x.CityName,
                    Value = x.Id.ToString()
                }).ToList();
            }
            model.AvailableCities.Insert(0, new SelectListItem
            {
                Selected = !model.CityId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });

            if (model.CityId.HasValue)
            {
                var townPagedListInModel = _cityTownService.GetAllTowns(model.CityId, null, 0, int.MaxValue);
                model.AvailableTowns = townPagedListInModel.Select(x => new SelectListItem
                {
                    Selected = model.TownId == x.Id,
                    Text = x.TownName,
                    Value = x.Id.ToString()
                }).ToList();
            }
            model.AvailableTowns.Insert(0, new SelectListItem
            {
                Selected = !model.TownId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });
        }
    }
}
