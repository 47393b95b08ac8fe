/*
 * Manages customer rate cards and price types through their repositories, and caches single-record
 * lookups by id in the cache manager. Each rate card write stamps a local timestamp, saves through
 * the repository, and then removes every cache entry whose key starts with the rate card prefix,
 * so a later id lookup reloads from the repository. List and query methods read the repository
 * tables directly without the cache. They apply optional filters and, for the list methods, wrap
 * the ordered query in a PagedList. Price types are only read here.
 */
using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Caching;
using System.Linq.Expressions;
using CaldeTec.Core.Domain.Customers;

namespace CaldeTec.Services.Customers
{
    public class CustomerRateCardService: ICustomerRateCardService
    {
        #region Consts
        /// <summary>
        /// {0} is the rate card id, so id 42 gives "CaldeTec.CustomerRateCard.id-42". That key
        /// starts with CRC_PATTERN_KEY, which lets each write clear it.
        /// </summary>
        const string CRC_BY_ID_KEY = "CaldeTec.CustomerRateCard.id-{0}";

        /// <summary>
        /// Key for PriceType by identifier
        /// </summary>
        /// <remarks>
        /// {0} : typeId
        /// </remarks>
        const string PT_BY_ID_KEY = "CaldeTec.PriceType.id-{0}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        const string CRC_PATTERN_KEY = "CaldeTec.CustomerRateCard.";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        const string PT_PATTERN_KEY = "CaldeTec.PriceType.";


        #endregion

        #region Fields

        private readonly IRepository<CustomerRateCard> _customerRateCardRepository;
        private readonly IRepository<PriceType> _priceTypeRepository;
        /// <summary>
        /// Supplies the current user's id, which is recorded on soft delete.
        /// </summary>
        private readonly IWorkContext _workContext;
        private readonly ICacheManager _cacheManager;

        #endregion Fields

        #region Ctor

        public CustomerRateCardService(IRepository<CustomerRateCard> customerRateCardRepository, ICacheManager cacheManager, 
            IRepository<PriceType> priceTypeRepository, IWorkContext workContext)
        {
            this._customerRateCardRepository = customerRateCardRepository;
            this._cacheManager = cacheManager;
            this._priceTypeRepository = priceTypeRepository;
            this._workContext = workContext;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Throws on null, sets CreatedOn to local time and inserts the card. It then clears cached
        /// rate cards; if Insert throws, that clearing step is not reached.
        /// </summary>
        public void InsertCustomerRateCard(CustomerRateCard customerRateCard)
        {
            if (customerRateCard == null)
                throw new ArgumentNullException("customerRateCard");

            customerRateCard.CreatedOn = DateTime.Now;

            this._customerRateCardRepository.Insert(customerRateCard);
            _cacheManager.RemoveByPattern(CRC_PATTERN_KEY);
        }

        public void UpdateCustomerRateCard(CustomerRateCard customerRateCard)
        {
            if (customerRateCard == null)
                throw new ArgumentNullException("customerRateCard");

            // Local time, matching the CreatedOn stamp set on insert.
            customerRateCard.UpdatedOn = DateTime.Now;
            this._customerRateCardRepository.Update(customerRateCard);
            _cacheManager.RemoveByPattern(CRC_PATTERN_KEY);
        }

        /// <summary>
        /// By default this is a soft delete: the row stays in the table with IsDeleted set, plus an
        /// update time and the current user. Pass isHardDelete to remove the row instead. Either
        /// path clears cached rate cards afterwards.
        /// </summary>
        public void DeleteCustomerRateCard(CustomerRateCard customerRateCard, bool isHardDelete = false)
        {
            if (customerRateCard == null)
                throw new ArgumentNullException("consumptionRateEntity");

            if (!isHardDelete)
            {
                customerRateCard.IsDeleted = true;
                customerRateCard.UpdatedOn = DateTime.Now;
                // Reads CurrentUser.Id, so a soft delete needs the work context to have a current
                // user.
                customerRateCard.LastUpdatedByUserId = this._workContext.CurrentUser.Id;
                this._customerRateCardRepository.Update(customerRateCard);
            }
            else
            {
                this._customerRateCardRepository.Delete(customerRateCard);
            }
            _cacheManager.RemoveByPattern(CRC_PATTERN_KEY);
        }
        /// <summary>
        /// Each filter applies only when supplied and positive; dates must be later than
        /// DateTime.MinValue. Null or zero means that filter is skipped, and the filters that do
        /// apply are combined with AND. Soft-deleted cards are excluded unless showDeleted is true.
        /// The result is not cached.
        /// </summary>
        public IPagedList<CustomerRateCard> GetAllCustomerRateCards(
            int? customerId = null,
            int? transferTypeId = null,
            int? destinationId = null,
            int? parentDestinationId = null,
            int? vehicleCategoryId = null,
            int? priceTypeId = null,
            DateTime? validityStart = null,
            DateTime? validityEnd = null,
            decimal? transferPrice = null,
            decimal? transferPriceMin = null,
            decimal? transferPriceMax = null,
            int? vehicleTypeId = null,
            decimal? kmRangeFrom = null,
            decimal? kmRangeTo = null,
            int? companyId = null,
            int? cityId = null,
            int? materialId = null,
            int? materialGroupId = null,
            int? materialProductGroupId = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue,
            bool isEqualValidityStartDate = false)
        {
            var query = _customerRateCardRepository.Table;
            if (showDeleted == false)
            {
                query = query.Where(x => !x.IsDeleted);
            }
            if (customerId != null && customerId.Value > 0)
            {
                query = query.Where(x => x.CustomerId == customerId.Value);
            }
            if (transferTypeId != null && transferTypeId.Value > 0)
            {
                query = query.Where(x => x.TransferTypeId == transferTypeId.Value);
            }

            if (destinationId != null && destinationId.Value > 0)
            {
                query = query.Where(x => x.TransportDestinationId == destinationId.Value);
            }
            if (parentDestinationId != null && parentDestinationId > 0)
            {
                query = query.Where(x => x.ParentTransportDestinationId == parentDestinationId.Value);
            }
            if (vehicleCategoryId != null && vehicleCategoryId.Value > 0)
            {
                query = query.Where(x => x.TransportVehicleCategoryId == vehicleCategoryId.Value);
            }
            if (priceTypeId != null && priceTypeId.Value > 0)
            {
                query = query.Where(x => x.PriceTypeId == priceTypeId.Value);
            }
            // By default this keeps cards starting on or after validityStart. With
            // isEqualValidityStartDate it keeps only an exact start match. A card starting one day
            // later than validityStart therefore passes the default test but fails the exact one.
            if (validityStart != null && validityStart > DateTime.MinValue && !isEqualValidityStartDate)
            {
                query = query.Where(x => x.ValidityStartDate >= validityStart.Value);
            }
            else if (validityStart != null && validityStart > DateTime.MinValue)
            {
                if (isEqualValidityStartDate)
                {
                    query = query.Where(x => x.ValidityStartDate == validityStart.Value);
                }
            }
            // Keeps cards whose validity ends on or before validityEnd, so together with
            // validityStart it selects cards lying wholly inside the window.
            if (validityEnd != null && validityEnd > DateTime.MinValue)
            {
                query = query.Where(x => x.ValidityEndDate <= validityEnd.Value);
            }
            // The exact price, minimum and maximum can all apply at once. For example, min 10 and
            // max 50 keep prices from 10 to 50 inclusive. A bound of zero is ignored, so it cannot
            // serve as a limit.
            if (transferPrice != null && transferPrice > 0)
            {
                query = query.Where(x => x.TransferPrice == transferPrice.Value);
            }
            if (transferPriceMin != null && transferPriceMin > 0)
            {
                query = query.Where(x => x.TransferPrice >= transferPriceMin.Value);
            }
            if (transferPriceMax != null && transferPriceMax > 0)
            {
                query = query.Where(x => x.TransferPrice <= transferPriceMax.Value);
            }

            if (vehicleTypeId != null && vehicleTypeId.Value > 0)
            {
                query = query.Where(x => x.TransportVehicleTypeId == vehicleTypeId.Value);
            }
            // The km values are compared for equality with the card's own range bounds, not tested
            // for containment. Only cards with exactly these bounds match.
            if (kmRangeFrom != null && kmRangeFrom > 0)
            {
                query = query.Where(x => x.KmRangeFrom == kmRangeFrom.Value);
            }
            if (kmRangeTo != null && kmRangeTo > 0)
            {
                query = query.Where(x => x.KmRangeTo == kmRangeTo.Value);
            }

            if (companyId != null && companyId.Value > 0)
            {
                query = query.Where(x => x.CompanyId == companyId.Value);
            }

            if (cityId != null && cityId.Value > 0)
            {
                query = query.Where(x => x.CityId == cityId.Value);
            }
            if (materialId != null && materialId.Value > 0)
            {
                query = query.Where(x => x.MaterialId == materialId.Value);
            }
            if (materialGroupId != null && materialGroupId.Value > 0)
            {
                query = query.Where(x => x.MaterialGroupId == materialGroupId.Value);
            }

            if (materialProductGroupId != null && materialProductGroupId.Value > 0)
            {
                query = query.Where(x => x.MaterialProductGroupId == materialProductGroupId.Value);
            }

            // Newest ids come first. A fixed order is set before paging so that page contents
            // follow one order; the default pageSize of int.MaxValue asks for all matches at once.
            query = query.OrderByDescending(x => x.Id);

            return new PagedList<CustomerRateCard>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Ids of zero or less return null without touching the cache. Otherwise the repository is
        /// read only when no entry exists under the id key. Soft-deleted cards are still returned
        /// here, because IsDeleted is not checked.
        /// </summary>
        public CustomerRateCard GetCustomerRateCardById(int customerRateCardId)
        {
            if (customerRateCardId <= 0)
                return null;
            string key = string.Format(CRC_BY_ID_KEY, customerRateCardId);
            return _cacheManager.Get(key, () => {
                return _customerRateCardRepository.GetById(customerRateCardId);
            });
        }

        /// <summary>
        /// Returns the table as an uncomposed query, including soft-deleted rows, optionally
        /// narrowed by the caller's filter. The caller can add more clauses before it runs, and
        /// nothing is cached.
        /// </summary>
        public IQueryable<CustomerRateCard> Get(Expression<Func<CustomerRateCard, bool>> filter = null)
        {
            var context = _customerRateCardRepository.Table;
            if (filter != null)
                return context.Where(filter);
            return context;
        }

        /// <summary>
        /// A non-blank name keeps price types whose name contains it as a substring. Results are
        /// ordered by ascending Id and paged like the rate card list.
        /// </summary>
        public IPagedList<PriceType> GetAllPriceTypes(string priceTypeName = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _priceTypeRepository.Table;

            if (!String.IsNullOrWhiteSpace(priceTypeName))
                query = query.Where(x => x.PriceTypeName.Contains(priceTypeName));

            query = query.OrderBy(x => x.Id);

            return new PagedList<PriceType>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Works like the rate card lookup: ids of zero or less give null, and other ids are cached
        /// under PT_BY_ID_KEY with the repository read only on a miss.
        /// </summary>
        public PriceType GetPriceTypeById(int typeId)
        {
            if (typeId <= 0)
                return null;
            string key = string.Format(PT_BY_ID_KEY, typeId);
            return _cacheManager.Get(key, () =>
            {
                return _priceTypeRepository.GetById(typeId);
            });
        }

        #endregion
    }
}
