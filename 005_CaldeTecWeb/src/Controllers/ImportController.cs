/*
 * Lets a system administrator import cities and towns from the GeoNames service into the directory
 * tables. The form post walks every country whose Id is above 1. For each country it fetches the
 * cities by two-letter ISO code, and for each city it fetches its towns, adding or updating each
 * record by its geonameId. A city with no towns gets one town with its own name. New cities and
 * towns are counted and reported in a success notification. Both actions require IsSystemAdmin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Users;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Import;

namespace CaldeTec.Web.Controllers;

/// <summary>
/// Both actions return the same view with an empty ImportResultModel; results are shown only
/// through the notification.
/// </summary>
public class ImportController : BaseSystemController
{
    #region Fields

    private readonly IWorkContext _workContext;
    private readonly IGeoNamesService _geoNamesService;
    private readonly ICountryService _countryService;
    private readonly ICityTownService _cityTownService;
    private readonly ILocalizationService _localizationService;

    #endregion

    #region Ctor

    public ImportController(IWorkContext workContext,
                            IGeoNamesService geoNamesService,
                            ICountryService countryService,
                            ICityTownService cityTownService,
                            ILocalizationService localizationService)
    {
        _workContext = workContext;
        _geoNamesService = geoNamesService;
        _countryService = countryService;
        _cityTownService = cityTownService;
        _localizationService = localizationService;
    }

    #endregion

    #region Methods

    // GET: Import
    public ActionResult Index()
    {
        if (!_workContext.CurrentUser.IsSystemAdmin())
        {
            return AccessDeniedView();
        }

        ImportResultModel model = new();
        return View(model);
    }

    /// <summary>
    /// importGeonames is bound from the posted "geonames" form field. When it is false, the view is
    /// returned without importing anything.
    /// </summary>
    [HttpPost, ParameterBasedOnFormNameAndValue("geonames", "geonames", "importGeonames")]
    public ActionResult Index(FormCollection form, bool importGeonames)
    {
        // Only system admin can import countries and regions
        if (!_workContext.CurrentUser.IsSystemAdmin())
        {
            return AccessDeniedView();
        }

        ImportResultModel model = new();
        if (importGeonames)
        {
            // index counts newly inserted cities and also becomes their DisplayOrder. It is never
            // reset per country, so new cities are numbered 0, 1, 2… across the whole run.
            // townIndex counts only newly inserted towns, and updates increase neither counter.
            int index = 0, townIndex = 0;

            IEnumerable<Country> geoCountries = _countryService.GetAllCountries().Where(x => x.Id > 1);
            foreach (Country country in geoCountries)
            {
                // One service call is made per country, and one more per city below, so the run
                // grows with the number of cities fetched.
                Cities cities = _geoNamesService.GetCitiesJsonByCountry(country.TwoLetterIsoCode);
                for (int i = 0; i < cities.items.Count; i++)
                {
                    SubItem city = cities.items[i];
                    string cityName = city.name;
                    // The name is turned into bytes with the machine's default encoding and read
                    // back as UTF-8. Where the default is UTF-8 the name is unchanged.
                    byte[] bytes = Encoding.Default.GetBytes(cityName);
                    cityName = Encoding.UTF8.GetString(bytes);
                    // The literal "İlçesi" is removed wherever it appears, and the ends are
                    // trimmed. For example, "X İlçesi" becomes "X".
                    cityName = cityName.Replace("İlçesi", "").Trim();

                    // Matching on geonameId lets a repeated import rename existing cities instead
                    // of duplicating them. An existing city keeps its CountryId and DisplayOrder.
                    City cityFromDb = _cityTownService.GetCityByGeonameId(city.geonameId);
                    if (cityFromDb is null)
                    {
                        cityFromDb = new City()
                        {
                            CountryId = country.Id,
                            CityName = cityName,
                            geonameid = city.geonameId,
                            DisplayOrder = index
                        };
                        // The city is inserted before its towns are handled, because every town
                        // below takes cityFromDb.Id.
                        _cityTownService.InsertCity(cityFromDb);
                        index++;
                    }
                    else
                    {
                        cityFromDb.CityName = cityName;
                        _cityTownService.UpdateCity(cityFromDb);
                    }

                    // TOWNS
                    Towns towns = _geoNamesService.GetTownsJsonByCity(city.geonameId);
                    // When GeoNames returns no towns, the else branch stores a single town named
                    // after the city, so the city is not left without a town.
                    if (towns.items.Count > 0)
                    {
                        for (int t = 0; t < towns.items.Count; t++)
                        {
                            SubItem town = towns.items[t];
                            string townName = town.name;
                            bytes = Encoding.Default.GetBytes(townName);
                            townName = Encoding.UTF8.GetString(bytes);
                            townName = townName.Replace("İlçesi", "").Trim();

                            // An existing town is matched by geonameId and only renamed; its
                            // CityId is left as stored.
                            Town townFromDb = _cityTownService.GetTownByGeonameId(town.geonameId);
                            if (townFromDb is null)
                            {
                                townFromDb = new Town()
                                {
                                    CityId = cityFromDb.Id,
                                    TownName = townName,
                                    geonameid = town.geonameId
                                };
                                _cityTownService.InsertTown(townFromDb);
                                townIndex++;
                            }
                            else
                            {
                                townFromDb.TownName = townName;
                                _cityTownService.UpdateTown(townFromDb);
                            }
                        }
                    }
                    else
                    {
                        // This fallback town is matched on the city's geonameId, like the
                        // town branch above.
                        Town townFromDb = _cityTownService.GetTownByGeonameId(city.geonameId);
                        if (townFromDb is null)
                        {
                            townFromDb = new()
                            {
                                CityId = cityFromDb.Id,
                                TownName = cityName,
                                geonameid = city.geonameId
                            };
                            _cityTownService.InsertTown(townFromDb);
                            townIndex++;
                        }
                        else
                        {
                            townFromDb.TownName = cityName;
                            _cityTownService.UpdateTown(townFromDb);
                        }
                    }
                }
            }

            // The placeholders are filled with the number of countries with Id above 1, the
            // new-city count and the new-town count. For example, 2, 5 and 12 give "2 <countries>:
            // 5 <new cities>, 12 <new towns>." with the localized labels in place.
            SuccessNotification(string.Format("{0} " + _localizationService.GetResource("Web.Countries").ToLower() + ": {1} " + _localizationService.GetResource("web.new.cities") + ", {2} " + _localizationService.GetResource("web.new.towns") + ".", geoCountries.Count(), index, townIndex));
        }

        return View(model);
    }
    #endregion

}
