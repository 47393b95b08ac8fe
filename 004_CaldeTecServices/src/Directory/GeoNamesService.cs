using System;
using System.Net;
using CaldeTec.Core;
using System.Web;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Logging;
using Newtonsoft.Json;

namespace CaldeTec.Services.Directory
{
    /// <summary>
    /// GeoNames service
    /// </summary>
    public class GeoNamesService : IGeoNamesService
    {

        #region Fields

        private readonly IWorkContext _workContext;
        private readonly ILogger _logger;
        private readonly ISettingService _settingService;

        #endregion

        #region Ctor

        public GeoNamesService(IWorkContext workContext, ILogger logger, ISettingService settingService)
        {
            this._workContext = workContext;
            this._logger = logger;
            this._settingService = settingService;

        }
        #endregion

        #region Methods

        /// <summary>
        /// Base URL of the GeoNames web services (setting geonames.url)
        /// </summary>
        private string GeoNamesUrl => _settingService.GetSettingByKey("geonames.url", "http://api.geonames.org").TrimEnd('/');

        /// <summary>
        /// GeoNames account name (setting geonames.username)
        /// </summary>
        private string GeoNamesUserName => _settingService.GetSettingByKey("geonames.username", string.Empty);


        /// <summary>
        /// This service lets you retrieve list of country and get country information
        /// </summary>
        /// <returns>Countries with names in the working language, or null on failure</returns>
        public Countries GetCountryJson()
        {
            try
            {
                // The language code of the current user selects the language of the returned
                // names.
                string UrlString = $"{GeoNamesUrl}/countryInfoJSON?lang={_workContext.WorkingLanguage.UniqueSeoCode}&username={GeoNamesUserName}";
                using (var webClient = new System.Net.WebClient())
                {
                    string json = webClient.DownloadString(UrlString);

                    // These settings only affect serialization and are never passed to
                    // DeserializeObject, so they have no effect on the result.
                    var settings = new JsonSerializerSettings();
                    settings.Formatting = Formatting.Indented;
                    settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
                    return JsonConvert.DeserializeObject<Countries>(json);

                }
            }
            catch (Exception ex)
            {
                // Any failure, network or parse, is logged at debug level and swallowed; callers
                // must handle a null result.
                _logger.Debug("GetCountryJson", ex, _workContext.CurrentUser);
                return null;
            }
        }

        /// <summary>
        /// This service lets you retrieve all children for a given toponym.
        /// </summary>
        /// <param name="countryGeonameId">Country GeonameId identifier</param>
        /// <returns>All children of the given country, or null on failure</returns>
        public Cities GetCitiesJsonByCountry(int countryGeonameId)
        {
            try
            {
                // The same children query is used for countries and cities; only the id differs.
                string UrlString = $"{GeoNamesUrl}/childrenJSON?geonameId={countryGeonameId}&lang={_workContext.WorkingLanguage.UniqueSeoCode}&username={GeoNamesUserName}";
                using (var webClient = new System.Net.WebClient())
                {
                    string json = webClient.DownloadString(UrlString);
                    var settings = new JsonSerializerSettings();
                    settings.Formatting = Formatting.Indented;
                    settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
                    return JsonConvert.DeserializeObject<Cities>(json);
                }
            }
            catch (Exception ex)
            {
                _logger.Debug("GetCitiesJsonByCountry: " + countryGeonameId, ex, _workContext.CurrentUser);
                return null;
            }
        }

        /// <summary>
        /// This service lets you search for geographical places by place name and other search parameters.
        /// </summary>
        /// <param name="countryTwoLetterIsoCode">Country TwoLetterIsoCode identifier</param>
        /// <returns>Seats of first-order administrative divisions and capitals of the country, or null on failure</returns>
        public Cities GetCitiesJsonByCountry(string countryTwoLetterIsoCode)
        {
            try
            {
                // featureCode is sent twice, PPLA and PPLC, so results include both kinds of
                // place; the doubled "&&" adds an empty parameter.
                string UrlString = $"{GeoNamesUrl}/searchJSON?country={countryTwoLetterIsoCode}&&featureClass=P&featureCode=PPLA&featureCode=PPLC&lang={_workContext.WorkingLanguage.UniqueSeoCode}&username={GeoNamesUserName}";
                using (var webClient = new System.Net.WebClient())
                {
                    string json = webClient.DownloadString(UrlString);
                    var settings = new JsonSerializerSettings();
                    settings.Formatting = Formatting.Indented;
                    settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
                    return JsonConvert.DeserializeObject<Cities>(json);
                }
            }
            catch (Exception ex)
            {
                _logger.Debug("GetCitiesJsonByCountry: " + countryTwoLetterIsoCode, ex, _workContext.CurrentUser);
                return null;
            }
        }


        /// <summary>
        /// This service lets you retrieve all children for a given toponym.
        /// </summary>
        /// <param name="cityGeonameId">city GeonameId identifier</param>
        /// <returns>All children of the given city, or null on failure</returns>
        public Towns GetTownsJsonByCity(int cityGeonameId)
        {
            try
            {
                string UrlString = $"{GeoNamesUrl}/childrenJSON?geonameId={cityGeonameId}&lang={_workContext.WorkingLanguage.UniqueSeoCode}&username={GeoNamesUserName}";

                using (var webClient = new System.Net.WebClient())
                {
                    string json = webClient.DownloadString(UrlString);
                    var settings = new JsonSerializerSettings();
                    settings.Formatting = Formatting.Indented;
                    settings.StringEscapeHandling = StringEscapeHandling.EscapeNonAscii;
                    return JsonConvert.DeserializeObject<Towns>(json);
                }
            }
            catch (Exception ex)
            {
                // The id is put into the log message so a failed lookup can be traced.
                _logger.Debug("GetTownsJsonByCity: " + cityGeonameId, ex, _workContext.CurrentUser);
                return null;
            }
        }
        #endregion
    }




}
