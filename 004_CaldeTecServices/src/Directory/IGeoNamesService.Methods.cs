/*
 * Declares fetches of Countries, Cities and Towns data: cities by a country's GeoNames id or ISO
 * code, towns by a city's GeoNames id.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;

namespace CaldeTec.Services.Directory
{
    public interface IGeoNamesService
    {
        Countries GetCountryJson();
        Cities GetCitiesJsonByCountry(int countryGeonameId);
        Cities GetCitiesJsonByCountry(string countryTwoLetterIsoCode);
        Towns GetTownsJsonByCity(int cityGeonameId);
    }
}
