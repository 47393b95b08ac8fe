/*
 * Declares create, update, delete and lookup operations for City and Town records; towns are
 * narrowed by an optional city id just as cities are by an optional country id. Leaving out the
 * paging arguments asks for page 0 with size int.MaxValue, which is one page for every match.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Directory
{
    public interface ICityTownService
    {
        void InsertCity(Core.Domain.Directory.City city);

        void UpdateCity(Core.Domain.Directory.City city);

        void DeleteCity(Core.Domain.Directory.City city);

        City GetCityById(int cityId);

        City GetCityByCode(string cityCode);

        /// <summary>
        /// Returns a List rather than a single City, for callers that must see every city carrying
        /// the given code.
        /// </summary>
        List<City> GetCitiesByCode(string cityCode);

        City GetCityByIntegrationId(int Id);

        IList<City> GetCitiesByIds(int[] cityIds);

        City GetCityByGeonameId(int geonameId);

        IPagedList<City> GetAllCities(int? countryId = null, string cityName = null, int pageIndex = 0, int pageSize = int.MaxValue);

        IQueryable<City> GetCities(System.Linq.Expressions.Expression<System.Func<City, bool>> filter = null);

        void InsertTown(Town district);

        void UpdateTown(Town district);

        void DeleteTown(Town district);

        Town GetTownById(int id);

        IList<Core.Domain.Directory.Town> GetTownsByIds(int[] townIds);

        Town GetTownByGeonameId(int geonameId);

        IPagedList<Town> GetAllTowns(int? cityId = null, string townName = null, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
