/*
 * Declares the main transport destination operations: create, update and delete, lookup by id or
 * id array, a wide paged search, and an expression-based queryable. A second group maintains
 * prices between a loading and an unloading destination, and city prices for a destination. Each
 * group has its own paged range search by price and kilometers.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportDestinations;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace CaldeTec.Services.TransportDestinations.Abstract
{
    public interface ITransportDestinationService
    {
        void InsertTransportDestination(TransportDestination transportDestination);

        void UpdateTransportDestination(TransportDestination transportDestination);

        void DeleteTransportDestination(TransportDestination transportDestination, bool isHardDelete = false);

        TransportDestination GetTransportDestinationById(int transportDestinationId);

        IList<TransportDestination> GetTransportDestinationsByIds(int[] transportDestinationIds);

        /// <summary>
        /// Every filter is optional. regionIds and authorizedLoadingDestinationIds take arrays, and
        /// isLoadingDestination and isUnloadingDestination are nullable. customerLocationCode and
        /// destinationId come after the paging parameters, so callers must name them.
        /// </summary>
        IPagedList<TransportDestination> GetAllTransportDestinations(int? companyId = null, int? customerId = null, int? transportDestinationTypeId = null, string destinationName = null,
            int? countryId = null, int? cityId = null, int? townId = null, int? logoAddressId = null, int[] regionIds = null, bool? isLoadingDestination = null, 
            bool? isUnloadingDestination = null, int[] authorizedLoadingDestinationIds = null, int? parentId = null, bool showDeleted = false, bool showParentsOnly = false, int pageIndex = 0, int pageSize = int.MaxValue, string customerLocationCode = null, int? destinationId = null);

        /// <summary>
        /// Returns IQueryable, so a caller can compose further LINQ operators before the query
        /// runs. filter defaults to null.
        /// </summary>
        IQueryable<TransportDestination> GetTransportDestinations(Expression<System.Func<TransportDestination, bool>> filter = null);

        #region Price & Price City
        void InsertTransportDestinationPrice(TransportDestinationPrice transportDestinationPrice);

        void UpdateTransportDestinationPrice(TransportDestinationPrice transportDestinationPrice);

        void DeleteTransportDestinationPrice(TransportDestinationPrice transportDestinationPrice, bool isHardDelete = false);

        TransportDestinationPrice GetTransportDestinationPriceById(int transportDestinationPriceId);

        /// <summary>
        /// priceFrom with priceTo, and kilometersFrom with kilometersTo, are paired range bounds:
        /// decimal for price and int for kilometers.
        /// </summary>
        IPagedList<TransportDestinationPrice> GetAllTransportDestinationPrices(int? loadingDestinationId = null, int? unloadingDestinationId = null,
            decimal? priceFrom = null, decimal? priceTo = null, int? kilometersFrom = null, int? kilometersTo = null, bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue);

        void InsertTransportDestinationCityPrice(TransportDestinationCityPrice transportDestinationCityPrice);

        void UpdateTransportDestinationCityPrice(TransportDestinationCityPrice transportDestinationCityPrice);

        void DeleteTransportDestinationCityPrice(TransportDestinationCityPrice transportDestinationCityPrice, bool isHardDelete = false);

        TransportDestinationCityPrice GetTransportDestinationCityPriceById(int transportDestinationCityPriceId);

        /// <summary>
        /// Unlike the destination-pair price search, city prices are filtered by one destination, a
        /// city and a carrier.
        /// </summary>
        IPagedList<TransportDestinationCityPrice> GetAllTransportDestinationCityPrices(int? transportDestinationId = null, int? cityId = null,
            int? carrierId = null, decimal? priceFrom = null, decimal? priceTo = null, int? kilometersFrom = null, int? kilometersTo = null, bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue);
        #endregion
    }
}
