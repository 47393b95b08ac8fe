/*
 * Declares customer rate card storage: insert, update, delete with an optional hard-delete flag,
 * lookup by id, a wide paged search, and a raw IQueryable entry point for custom filters. Price
 * types can only be read here, by id or through a paged search by name.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Customers;
using System;
using System.Linq;
using System.Linq.Dynamic;

namespace CaldeTec.Services.Customers
{
    public interface ICustomerRateCardService
    {
        void InsertCustomerRateCard(CustomerRateCard customerRateCard);

        void UpdateCustomerRateCard(CustomerRateCard customerRateCard);
        void DeleteCustomerRateCard(CustomerRateCard customerRateCard, bool isHardDelete = false);

        CustomerRateCard GetCustomerRateCardById(int customerRateCardId);

        /// <summary>
        /// Price comes as both a single transferPrice and a min/max pair, and distance as a
        /// kmRangeFrom/kmRangeTo pair. isEqualValidityStartDate comes after the paging arguments,
        /// so a positional call must also pass pageIndex and pageSize to reach it; a named argument
        /// avoids this.
        /// </summary>
        IPagedList<CustomerRateCard> GetAllCustomerRateCards(
                                                        int? customerId = null,
                                                        int? transferTypeId = null,
                                                        int? destinationId = null, int? parentDestinationId = null,
                                                        int? vehicleCategoryId = null, int? priceTypeId = null,
                                                        DateTime? validityStart = null, DateTime? validityEnd = null,
                                                        decimal? transferPrice = null,
                                                        decimal? transferPriceMin = null, decimal? transferPriceMax = null,
                                                        int? vehicleTypeId = null,
                                                        decimal? kmRangeFrom = null, decimal? kmRangeTo = null,
                                                        int? companyId = null, int? cityId = null,
                                                        int? materialId = null, int? materialGroupId = null,
                                                        int? materialProductGroupId = null,
                                                        bool showDeleted = false,
                                                        int pageIndex = 0, int pageSize = int.MaxValue,
                                                        bool isEqualValidityStartDate = false);

        /// <summary>
        /// The filter is an Expression tree, not a delegate, so the IQueryable provider can
        /// translate it. The result is deferred, and callers can add Where, OrderBy or paging
        /// before it runs.
        /// </summary>
        IQueryable<CustomerRateCard> Get(System.Linq.Expressions.Expression<Func<CustomerRateCard, bool>> filter = null);

        PriceType GetPriceTypeById(int customerRateCardId);

        IPagedList<PriceType> GetAllPriceTypes(string priceTypeName = null,
                                                        bool showDeleted = false,
                                                        int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
