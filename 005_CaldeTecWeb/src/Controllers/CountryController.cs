/*
 * Serves the admin pages and grid callbacks for countries and their nested cities and towns, plus
 * JSON lookups that fill dependent dropdowns. The page actions (List, Create, Edit) check the
 * country permission and return an access-denied view when it fails. The grid actions check the
 * country, city or town permission and throw UnauthorizedAccessException instead. Each grid
 * update, insert or delete checks that the record exists or that its name is unique, writes
 * through the country or city/town service, logs the activity and posts a success notification. It
 * then passes the same GridCommand to the matching list action, so the grid gets refreshed paged
 * JSON. The two anonymous lookups cache their lists per input, flag and working language.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Services.Logging;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Directory;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Admin controller for the country, city and town directory; all dependencies come in through
    /// the constructor and are held read-only.
    /// </summary>
    public class CountryController : BaseSystemController
    {
        #region Fields

        private readonly ICountryService _countryService;
        private readonly ICityTownService _cityTownService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Read only to put the working language id into the lookup cache keys, so placeholder text
        /// in one language is never served for another.
        /// </summary>
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Holds the dropdown lists built by GetCitiesByCountryId and GetTownsByCityId; nothing in
        /// this controller removes those entries when cities or towns change.
        /// </summary>
        private readonly ICacheManager _cacheManager;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// Every successful insert, update and delete below writes an entry through this service,
        /// keyed by a SystemActivityLogTypes keyword.
        /// </summary>
        private readonly IUserActivityService _userActivityService;

        #endregion

        #region Constructors

        public CountryController(ICountryService countryService,
            ICityTownService cityTownService,
            ILocalizationService localizationService,
            IWorkContext workContext,
            ICacheManager cacheManager,
            IPermissionService permissionService,
            IUserActivityService userActivityService)
        {
            this._countryService = countryService;
            this._cityTownService = cityTownService;
            this._localizationService = localizationService;
            this._workContext = workContext;
            this._cacheManager = cacheManager;
            this._permissionService = permissionService;
            this._userActivityService = userActivityService;
        }

		#endregion 

		#region Country list
		
        public ActionResult Index()
        {
            // The bare controller URL lands on the grid page.
            return RedirectToAction("List");
        }

        public ActionResult List()
        {
            // Only renders the empty shell; the rows arrive later through the CountryList post.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCountries))
                return AccessDeniedView();

            var model = new CountryListModel();
            return View(model);
        }

        /// <summary>
        /// Grid data source: it returns JSON, not a view, so a permission failure is thrown rather
        /// than answered with an access-denied page.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CountryList(GridCommand command, CountryListModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCountries))
                throw new UnauthorizedAccessException("ManageCountries");

            // The grid's page number is 1-based and the service takes a zero-based index, so page
            // 3 with a page size of 10 asks for index 2. The SearchName from the posted list model
            // filters the rows.
            var countries = _countryService.GetAllCountries(model.SearchName, false,
                command.Page - 1, command.PageSize);
            // Total is the full match count from the paged result, not the size of this page, so
            // the grid can draw its pager.
            var gridModel = new GridModel<CountryModel>
            {
                Data = countries.Select(x =>
                {
                    return x.ToModel();
                }),
                Total = countries.TotalCount
            };
            return new JsonResult
            {
                Data = gridModel
            };
        }

		#endregion

        #region Create / Edit / Delete

        public ActionResult Create()
        {
            // The new-country form starts from a blank model.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCountries))
                return AccessDeniedView();

            var model = new CountryModel();
            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public ActionResult Create(CountryModel model, bool continueEditing)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCountries))
                return AccessDeniedView();

            // Rejects the new country if any existing one has the same name or the same two-letter
            // ISO code, using exact equality. Either match is enough.
            var country = _countryService.GetAllCountries().FirstOrDefault(x => x.CountryName == model.CountryName || x.TwoLetterIsoCode == model.TwoLetterIsoCode);
            if (country != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.Countries.Fields.CountryName.Exists"));
            }

            // On the valid path the lookup above found nothing, because a match adds a model
            // error, so country is null when passed to ToEntity.
            if (ModelState.IsValid)
            {
                country = model.ToEntity(country);
                _countryService.InsertCountry(country);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.CountryInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.Countries.Insert"), country.CountryName);

                SuccessNotification(_localizationService.GetResource("Web.Countries.Created"), true);

                // continueEditing is bound to the save-continue form button through the attribute;
                // with it, the user goes on to the Edit page of the new record using its Id from
                // the insert.
                if (!continueEditing)
                    return RedirectToAction("List");

                return RedirectToAction("Edit", new { id = country.Id });

            }

            // Redisplays the form with the posted values and the model errors, including the
            // duplicate message.
            return View(model);
        }

        public ActionResult Edit(int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCountries))
                return AccessDeniedView();

            var country = _countryService.GetCountryById(id);
            // An unknown id goes back to the list and does not show an error page.
            if (country == null)
                return RedirectToAction("List");

            var model = country.ToModel();
            return View(model);
        }

        [HttpPost, ParameterBasedOnFormName("save-continue", "continueEditing")]
        public ActionResult Edit(CountryModel model, bool continueEditing)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCountries))
                return AccessDeniedView();

            // The record is loaded first so that ToEntity below updates the existing entity.
            var country = _countryService.GetCountryById(model.Id);
            if (country == null)
                return RedirectToAction("List");

            // Same duplicate rule as Create, but the record's own Id is excluded, so saving with
            // its current name or code is allowed.
            var checkCountry = _countryService.GetAllCountries().FirstOrDefault(x => x.Id != model.Id && (x.CountryName == model.CountryName || x.TwoLetterIsoCode == model.TwoLetterIsoCode));
            if (checkCountry != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.Countries.Fields.CountryName.Exists"));
            }

            if (ModelState.IsValid)
            {
                country = model.ToEntity(country);
                _countryService.UpdateCountry(country);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.CountryUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.Countries.Update"), country.Id, country.CountryName);

                SuccessNotification(_localizationService.GetResource("Web.Countries.Updated"), true);

                // With continueEditing the user stays on this record's Edit page; otherwise they
                // go back to the list.
                if (continueEditing)
                {
                    //selected tab
                    SaveSelectedTabIndex();

                    return RedirectToAction("Edit", new { id = model.Id });
                }
                return RedirectToAction("List");

            }

            return View(model);
        }

        /// <summary>
        /// Grid delete callback. A missing id returns a plain text message and no grid JSON.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CountryDelete(GridCommand command, int id, CountryListModel listModel)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCountries))
                throw new UnauthorizedAccessException("ManageCountries");

            var country = _countryService.GetCountryById(id);
            if (country == null)
                return Content(_localizationService.GetResource("Web.Countries.NotFound"));

            // The name is copied before deletion so the log entry can still record it.
            var CountryName = country.CountryName; // for activity log

            _countryService.DeleteCountry(country);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.CountryDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.Countries.Delete"), CountryName);

            SuccessNotification(_localizationService.GetResource("Web.Countries.Deleted"), true);
            // Rebuilds the grid from the same command and list model, so the current page and
            // search filter are kept after the delete.
            return CountryList(command, listModel);
        }
		
		/// <summary>
		/// Inline grid edit for a country, using the same duplicate rule as the Edit post.
		/// </summary>
		[HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CountryUpdate(GridCommand command, CountryModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCountries))
                throw new UnauthorizedAccessException("ManageCountries");

            // A fresh list model, so any search text in the grid is not reapplied when the
            // refreshed list is returned.
            CountryListModel listModel = new CountryListModel();
            var country = _countryService.GetCountryById(model.Id);
            if (country == null)
                return Content(_localizationService.GetResource("Web.Countries.NotFound"));

            var checkCountry = _countryService.GetAllCountries().FirstOrDefault(x => x.Id != model.Id && (x.CountryName == model.CountryName || x.TwoLetterIsoCode == model.TwoLetterIsoCode));
            if (checkCountry != null)
            {
                ModelState.AddModelError("", _localizationService.GetResource("Web.Countries.Fields.CountryName.Exists"));
            }

            // Branches on the duplicate lookup itself, not ModelState: a clash returns the
            // localized message as plain content, and the record is left unchanged.
            if (checkCountry == null)
            {
				country = model.ToEntity(country);
                _countryService.UpdateCountry(country);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.CountryUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.Countries.Update"), country.Id, country.CountryName);

                SuccessNotification(_localizationService.GetResource("Web.Countries.Updated"), true);
            }
            else
            {
                return Content(_localizationService.GetResource("Web.Countries.Fields.CountryName.Exists"));
            }

            return CountryList(command, listModel);
        }

		#endregion

        #region City and town

        /// <summary>
        /// Grid data source for the cities of one country, paged the same way as CountryList.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CityList(GridCommand command, int countryId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCities))
                throw new UnauthorizedAccessException("ManageCities");

            // The page number again becomes a zero-based index; the null argument passes no
            // further filter.
            var cities = _cityTownService.GetAllCities(countryId, null, command.Page - 1, command.PageSize);
            var gridModel = new GridModel<CityModel>
            {
                Data = cities.Select(x =>
                {
                    return x.ToModel();
                }),
                Total = cities.TotalCount
            };
            return new JsonResult
            {
                Data = gridModel
            };
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CityInsert(GridCommand command, CityModel model, int countryId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCities))
                throw new UnauthorizedAccessException("ManageCities");

            // The duplicate check is limited to this country, so the same city name can exist
            // under different countries. Matching is exact and case-sensitive.
            var city = _cityTownService.GetAllCities(countryId, null).FirstOrDefault(x => x.CityName == model.CityName);
            if (city == null)
            {
                // city is null here. CountryId is set from the posted countryId after mapping, so
                // the grid's parent country always wins over anything in the model.
                city = model.ToEntity(city);
                city.CountryId = countryId;
                _cityTownService.InsertCity(city);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.CityInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.Cities.Insert"), city.CityName);

                SuccessNotification(_localizationService.GetResource("Web.Countries.City.Created"), true);

            }
            else
            {
                return Content(_localizationService.GetResource("Web.Countries.Cities.Fields.CityName.Exists"));
            }

            // Returns the refreshed first-level list for the same country and page.
            return CityList(command, countryId);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CityUpdate(GridCommand command, CityModel model, int countryId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCities))
                throw new UnauthorizedAccessException("ManageCities");

            var city = _cityTownService.GetCityById(model.Id);
            if (city == null)
                return Content(_localizationService.GetResource("Web.Countries.Cities.NotFound"));

            // Excludes the city being edited, so it may keep its own name. Only other cities of
            // the posted country count as clashes.
            var checkCity = _cityTownService.GetAllCities(countryId, null).FirstOrDefault(x => x.Id != model.Id && x.CityName == model.CityName);
            if (checkCity == null)
            {
                city = model.ToEntity(city);
                _cityTownService.UpdateCity(city);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.CityUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.Cities.Update"), city.Id, city.CityName);

                SuccessNotification(_localizationService.GetResource("Web.Countries.City.Updated"), true);
            }
            else
            {
                // A clash returns plain text and skips the update, the log entry and the
                // notification.
                return Content(_localizationService.GetResource("Web.Countries.Cities.Fields.CityName.Exists"));
            }

            return CityList(command, countryId);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult CityDelete(GridCommand command, int countryId, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageCities))
                throw new UnauthorizedAccessException("ManageCities");

            var city = _cityTownService.GetCityById(id);
            if (city == null)
                return Content(_localizationService.GetResource("Web.Countries.Cities.NotFound"));

            // The name is copied before deletion so the log entry can still record it.
            var CityName = city.CityName; // for activity log

            _cityTownService.DeleteCity(city);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.CityDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.Cities.Delete"), CityName);

            SuccessNotification(_localizationService.GetResource("Web.Countries.City.Deleted"), true);
            // Lists the countryId passed in by the grid, not the deleted city's own country.
            return CityList(command, countryId);
        }

        /// <summary>
        /// Grid data source for the towns of one city, paged like CityList.
        /// </summary>
        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TownList(GridCommand command, int cityId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTowns))
                throw new UnauthorizedAccessException("ManageTowns");

            var towns = _cityTownService.GetAllTowns(cityId, null, command.Page - 1, command.PageSize);
            var gridModel = new GridModel<TownModel>
            {
                Data = towns.Select(x =>
                {
                    return x.ToModel();
                }),
                Total = towns.TotalCount
            };
            return new JsonResult
            {
                Data = gridModel
            };
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TownInsert(GridCommand command, TownModel model, int cityId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTowns))
                throw new UnauthorizedAccessException("ManageTowns");

            // The duplicate check is limited to this city, so the same town name is allowed under
            // different cities.
            var town = _cityTownService.GetAllTowns(cityId, null).FirstOrDefault(x => x.TownName == model.TownName);
            if (town == null)
            {
                // town is null on this path. CityId comes from the posted cityId, tying the new
                // town to the city whose grid sent it.
                town = model.ToEntity(town);
                town.CityId = cityId;
                _cityTownService.InsertTown(town);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TownInsert.SystemKeyword, _localizationService.GetResource("ActivityLog.Towns.Insert"), town.TownName);

                SuccessNotification(_localizationService.GetResource("Web.Countries.Cities.Town.Created"), true);

            }
            else
            {
                return Content(_localizationService.GetResource("Web.Countries.Cities.Towns.Fields.TownName.Exists"));
            }

            return TownList(command, cityId);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TownUpdate(GridCommand command, TownModel model, int cityId)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTowns))
                throw new UnauthorizedAccessException("ManageTowns");

            // A missing town returns a plain text message and not grid JSON.
            var town = _cityTownService.GetTownById(model.Id);
            if (town == null)
                return Content(_localizationService.GetResource("Web.Countries.Cities.Towns.NotFound"));

            // Excludes the town being edited, so it may keep its own name. Any other town of the
            // city with the same exact name blocks the update.
            var checkTown = _cityTownService.GetAllTowns(cityId).FirstOrDefault(x => x.Id != model.Id && x.TownName == model.TownName);
            if (checkTown == null)
            {
                town = model.ToEntity(town);
                _cityTownService.UpdateTown(town);

                //activity log
                _userActivityService.InsertActivity(SystemActivityLogTypes.TownUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.Towns.Update"), town.Id, town.TownName);

                SuccessNotification(_localizationService.GetResource("Web.Countries.Cities.Town.Updated"), true);
            }
            else
            {
                return Content(_localizationService.GetResource("Web.Countries.Cities.Towns.Fields.TownName.Exists"));
            }

            return TownList(command, cityId);
        }

        [HttpPost]
        [GridAction(EnableCustomBinding = true)]
        public ActionResult TownDelete(GridCommand command, int cityId, int id)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageTowns))
                throw new UnauthorizedAccessException("ManageTowns");

            var town = _cityTownService.GetTownById(id);
            if (town == null)
                return Content(_localizationService.GetResource("Web.Countries.Cities.Towns.NotFound"));

            // The name is copied before deletion so the log entry can still record it.
            var TownName = town.TownName; // for activity log

            _cityTownService.DeleteTown(town);

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.TownDelete.SystemKeyword, _localizationService.GetResource("ActivityLog.Towns.Delete"), TownName);

            SuccessNotification(_localizationService.GetResource("Web.Countries.Cities.Town.Deleted"), true);
            // Returns the refreshed town list for the same city and grid page.
            return TownList(command, cityId);
        }

        /// <summary>
        /// Anonymous JSON source for a city dropdown that depends on a country. A non-numeric
        /// countryId makes Convert.ToInt32 throw inside the cache factory.
        /// </summary>
        [AllowAnonymous]
        public ActionResult GetCitiesByCountryId(string countryId, bool addSelectCityItem, bool? addAllItem)
        {
            if (String.IsNullOrEmpty(countryId))
                throw new ArgumentNullException("countryId");

            //try to get cities for the current country from the cache
            string cacheKey = string.Format("App.pres.cities.bycountry-{0}-{1}-{2}-{3}", countryId, addSelectCityItem, _workContext.WorkingLanguage.Id, addAllItem);
            // The lambda runs only when the key is not yet cached; later calls with the same key
            // return the stored list.
            var cachedCities = _cacheManager.Get(cacheKey, () =>
            {
                var country = _countryService.GetCountryById(Convert.ToInt32(countryId));
                // An unknown country id queries with 0. Each city becomes an id/name pair with the
                // id as a string, so it matches the empty-string id of the placeholder rows.
                var data = _cityTownService.GetAllCities(country != null ? country.Id : 0).ToList().Select(c => new { id = c.Id.ToString(), name = c.CityName })
                    .ToList();
                // addAllItem true always puts an "All" row with an empty id first. Null or false
                // moves on to the placeholder rules below.
                if (addAllItem.HasValue && addAllItem == true)
                {
                    data.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.All") });
                }
                else
                {
                    // With no matching country the list gets one leading row: a "choose country"
                    // prompt when addSelectCityItem is set, otherwise an "Others" row.
                    if (country == null)
                    {
                        if (addSelectCityItem)
                        {
                            data.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.Choose.Country") });
                        }
                        else
                        {
                            data.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.Others") });
                        }
                    }
                    else
                    {
                        // A known country with no cities gets an "Others" row, whatever the flag
                        // says. With cities, a "choose city" prompt is added only when
                        // addSelectCityItem is true.
                        if (data.Count == 0)
                        {
                            data.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.Others") });
                        }
                        else
                        {
                            if (addSelectCityItem)
                            {
                                data.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.Choose.City") });
                            }
                        }
                    }
                }
                return data;
            });

            // AllowGet is required because MVC blocks JSON responses to GET requests by default.
            return Json(cachedCities, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Town counterpart of GetCitiesByCountryId: the same caching, key layout and placeholder
        /// rules, applied to a city and its towns.
        /// </summary>
        [AllowAnonymous]
        public ActionResult GetTownsByCityId(string cityId, bool addSelectTownItem, bool? addAllItem)
        {
            if (String.IsNullOrEmpty(cityId))
                throw new ArgumentNullException("cityId");

            //try to get towns for the current city from the cache
            string cacheKey = string.Format("App.pres.towns.bycity-{0}-{1}-{2}-{3}", cityId, addSelectTownItem, _workContext.WorkingLanguage.Id, addAllItem);
            var cachedTowns = _cacheManager.Get(cacheKey, () =>
            {
                var city = _cityTownService.GetCityById(Convert.ToInt32(cityId));
                // An unknown city queries towns with id 0. Ids are turned into strings to match
                // the empty-string id of the placeholder rows.
                var data = _cityTownService.GetAllTowns(city != null ? city.Id : 0).ToList().Select(t => new { id = t.Id.ToString(), name = t.TownName })
                    .ToList();
                if (addAllItem.HasValue && addAllItem == true)
                {
                    data.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.All") });
                }
                else
                {
                    // An unknown city gets a "choose city" prompt when addSelectTownItem is set,
                    // otherwise an "Others" row.
                    if (city == null)
                    {
                        if (addSelectTownItem)
                        {
                            data.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.Choose.City") });
                        }
                        else
                        {
                            data.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.Others") });
                        }
                    }
                    else
                    {
                        // A known city with no towns always gets "Others"; with towns, a "choose
                        // town" prompt is added only when the flag is set.
                        if (data.Count == 0)
                        {
                            data.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.Others") });
                        }
                        else
                        {
                            if (addSelectTownItem)
                            {
                                data.Insert(0, new { id = "", name = _localizationService.GetResource("Web.Common.Choose.Town") });
                            }
                        }
                    }
                }
                return data;
            });

            return Json(cachedTowns, JsonRequestBehavior.AllowGet);
        }

		#endregion

        #region NEW UI

        /// <summary>
        /// Returns every city, from all countries, as id/text/selected items for a select-style
        /// dropdown. An optional label row is placed first.
        /// </summary>
        public ActionResult AllCities(string label, int selectedId)
        {
            var cities = _cityTownService.GetAllCities();

            // A non-blank label becomes a pseudo-city with Id 0 inserted at the top of the
            // returned collection.
            if (!string.IsNullOrWhiteSpace(label))
            {
                cities.Insert(0, new City() { CityName = label, Id = 0 });
            }

            var result = (from m in cities
                          select new
                          {
                              // Only positive ids are written out, so the label row gets an empty
                              // id. With selectedId 0 the label row is marked selected; with
                              // selectedId 7 only the city whose Id is 7 is.
                              id = m.Id > 0 ? m.Id.ToString() : "",
                              text = m.CityName,
                              selected = m.Id == selectedId
                          }
                         ).ToList();

            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        #endregion 
    }
}
