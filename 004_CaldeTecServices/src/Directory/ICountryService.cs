/*
 * Declares storage and lookup operations for Country records. A country can be fetched singly by
 * one of three keys, in bulk by an id array, through a paged name search, or as a composable
 * query.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Directory
{

    /// <summary>
    /// Country service interface
    /// </summary>
    public interface ICountryService
    {

        void InsertCountry(Core.Domain.Directory.Country country);

        void UpdateCountry(Core.Domain.Directory.Country country);

        void DeleteCountry(Core.Domain.Directory.Country country);

        Core.Domain.Directory.Country GetCountryById(int countryId);

        IList<Core.Domain.Directory.Country> GetCountriesByIds(int[] countryIds);

        Core.Domain.Directory.Country GetCountryByTwoLetterIsoCode(string twoLetterIsoCode);

        Core.Domain.Directory.Country GetCountryByGeonameId(int geonameId);

        IPagedList<Core.Domain.Directory.Country> GetAllCountries(string searchName = "", bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Returns IQueryable, so callers can add Where, OrderBy or paging before the query runs;
        /// the filter defaults to null.
        /// </summary>
        IQueryable<Country> Get(System.Linq.Expressions.Expression<System.Func<Country, bool>> filter = null);
    }
}
