/*
 * Reads and writes four related record sets for transport requests (the stops of a request, the
 * kinds of stop, the materials carried to a stop, and loading kinds), each through its own
 * repository, with a shared cache manager in front of the single-record lookups. Every write
 * method persists through the repository first and then clears cache entries under that group's
 * key prefix, so later id lookups reload from the store instead of returning stale copies. Id
 * lookups go through the cache, while list methods build LINQ queries from optional filters and
 * wrap them in a PagedList without caching. Stops and materials are soft-deleted by default
 * through an IsDeleted flag that most list queries hide, and only stops publish entity events. One
 * method bypasses the repositories and calls a stored procedure through the database context.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Data;
using CaldeTec.Services.Common;
using CaldeTec.Services.Events;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace CaldeTec.Services.TransportRequests
{
    /// <summary>
    /// TransportRequestDestination service
    /// </summary>
    public class TransportRequestDestinationService : ITransportRequestDestinationService
    {
        #region Constants

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportRequestDestinationId
        /// </remarks>
        private const string TRD_BY_ID_KEY = "TMS.TransportRequestDestination.id-{0}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string TRD_PATTERN_KEY = "TMS.TransportRequestDestination.";

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportRequestDestinationTypeId
        /// </remarks>
        private const string TRDT_BY_ID_KEY = "TMS.TransportRequestDestinationType.id-{0}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string TRDT_PATTERN_KEY = "TMS.TransportRequestDestinationType.";

        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : TransportRequestDestinationMaterialId
        /// </remarks>
        private const string TRDM_BY_ID_KEY = "TMS.TransportRequestDestinationMaterial.id-{0}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string TRDM_PATTERN_KEY = "TMS.TransportRequestDestinationMaterial.";
        /// <summary>
        /// Key for caching
        /// </summary>
        /// <remarks>
        /// {0} : LoadingTypeId
        /// </remarks>
        private const string LT_BY_ID_KEY = "TMS.LoadingType.id-{0}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        private const string LT_PATTERN_KEY = "TMS.LoadingType.";
        #endregion

        #region Fields

        /// <summary>
        /// Each repository serves one entity group, and each group has its own by-id key format and
        /// clear pattern among the constants above.
        /// </summary>
        private readonly IRepository<TransportRequestDestination> _transportRequestDestinationRepository;
        private readonly IRepository<TransportRequestDestinationType> _transportRequestDestinationTypeRepository;
        private readonly IRepository<TransportRequestDestinationMaterial> _transportRequestDestinationMaterialRepository;
        private readonly IRepository<LoadingType> _loadingTypeRepository;
        /// <summary>
        /// Shared by all four groups. Every by-id key is built by formatting that group's key
        /// constant with the id, and each write clears by that group's pattern.
        /// </summary>
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;
        /// <summary>
        /// Used only by GetFurthestDestinationIdByTransportRequestIdandOrderDate, which runs a
        /// stored procedure instead of going through a repository.
        /// </summary>
        private readonly IDbContext _dbContext;
        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public TransportRequestDestinationService(IRepository<TransportRequestDestination> transportRequestDestinationRepository,
            IRepository<TransportRequestDestinationType> transportRequestDestinationTypeRepository,
            IRepository<TransportRequestDestinationMaterial> transportRequestDestinationMaterialRepository,
            IRepository<LoadingType> loadingTypeRepository,
            ICacheManager cacheManager,
            IEventPublisher eventPublisher,
            IDbContext dbContext)
        {
            // No argument is null-checked here, so a missing dependency surfaces only when a
            // method first uses it.
            _transportRequestDestinationRepository = transportRequestDestinationRepository;
            _transportRequestDestinationTypeRepository = transportRequestDestinationTypeRepository;
            _transportRequestDestinationMaterialRepository = transportRequestDestinationMaterialRepository;
            _loadingTypeRepository = loadingTypeRepository;
            _cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
            _dbContext = dbContext;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Inserts a TransportRequestDestination
        /// </summary>
        /// <param name="transportRequestDestination">TransportRequestDestination</param>
        public void InsertTransportRequestDestination(TransportRequestDestination transportRequestDestination)
        {
            // The null check comes before any side effect, so a null argument writes nothing,
            // clears no cache and raises no event.
            if (transportRequestDestination == null)
                throw new ArgumentNullException("transportRequestDestination");

            // Persisting comes first; if the repository throws, the cache is not cleared and no
            // inserted event is published.
            _transportRequestDestinationRepository.Insert(transportRequestDestination);

            //cache
            _cacheManager.RemoveByPattern(TRD_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityInserted(transportRequestDestination);
        }

        /// <summary>
        /// Updates the TransportRequestDestination
        /// </summary>
        /// <param name="transportRequestDestination">TransportRequestDestination</param>
        public void UpdateTransportRequestDestination(TransportRequestDestination transportRequestDestination)
        {
            if (transportRequestDestination == null)
                throw new ArgumentNullException("transportRequestDestination");
            // Stamped with local server time (DateTime.Now, not UTC) just before saving,
            // overwriting any value the caller set.
            transportRequestDestination.RecordUpdateDate = DateTime.Now;
            _transportRequestDestinationRepository.Update(transportRequestDestination);

            //cache
            _cacheManager.RemoveByPattern(TRD_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityUpdated(transportRequestDestination);
        }

        /// <summary>
        /// Deletes the TransportRequestDestination
        /// </summary>
        /// <param name="transportRequestDestination">TransportRequestDestination</param>
        public void DeleteTransportRequestDestination(TransportRequestDestination transportRequestDestination, bool isHardDelete = false)
        {
            if (transportRequestDestination == null)
                throw new ArgumentNullException("transportRequestDestination");

            // The default is a soft delete: the row stays in the store with IsDeleted set, and
            // GetAllTransportRequestDestinations hides it unless showDeleted is true. This path
            // publishes no event and does not stamp RecordUpdateDate.
            if (!isHardDelete)
            {
                transportRequestDestination.IsDeleted = true;
                _transportRequestDestinationRepository.Update(transportRequestDestination);
            }
            else
            {
                // Physically removes the row; EntityDeleted is published only after the repository
                // call returns, and only on this hard path.
                _transportRequestDestinationRepository.Delete(transportRequestDestination);
                _eventPublisher.EntityDeleted(transportRequestDestination);
            }

            //cache
            _cacheManager.RemoveByPattern(TRD_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a TransportRequestDestination
        /// </summary>
        /// <param name="transportRequestDestinationId">TransportRequestDestinatio identifier</param>
        /// <returns>TransportRequestDestination</returns>
        public TransportRequestDestination GetTransportRequestDestinationById(int transportRequestDestinationId)
        {
            // Non-positive ids return null without consulting the cache or the repository, so no
            // by-id key is built for them.
            if (transportRequestDestinationId <= 0)
                return null;

            // For id 42 the key is TMS.TransportRequestDestination.id-42, which begins with
            // TRD_PATTERN_KEY, the pattern the write methods clear.
            string key = string.Format(TRD_BY_ID_KEY, transportRequestDestinationId);
            // The repository lookup is handed to the cache manager as the loader for this key. A
            // soft-deleted row is returned here like any other, since no IsDeleted check is made.
            return _cacheManager.Get(key, () => _transportRequestDestinationRepository.GetById(transportRequestDestinationId));
        }

        /// <summary>
        /// Gets all transportRequestDestinations
        /// </summary>
        /// <param name="transportRequestId">TransportRequest identifier</param>
        /// <param name="transportDestinationId">TransportDestination identifier</param>
        /// <param name="transportRequestDestinationTypeId">TransportRequestDestinationType identifier</param>        
        /// <param name="showDeleted">A value indicating whether to show deleted transportRequestDestinations</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportRequestDestination collection</returns>
        public IPagedList<TransportRequestDestination> GetAllTransportRequestDestinations(int transportRequestId,
            int? transportDestinationId = null, int? transportRequestDestinationTypeId = null, bool showDeleted = false, int? IntegrationId = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The request id filter is always applied, even for 0 or a negative value, which then
            // matches only rows carrying that id. The nullable filters below are skipped when null
            // or not positive.
            var query = _transportRequestDestinationRepository.Table.Where(x => x.TransportRequestId == transportRequestId);
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);
            if (transportDestinationId.HasValue && transportDestinationId.Value > 0)
                query = query.Where(x => x.TransportDestinationId == transportDestinationId.Value);
            // Filters through the TransportDestination navigation property, so the match is on the
            // linked destination's IntegrationId, not on a column of this row.
            if (IntegrationId.HasValue && IntegrationId.Value > 0)
                query = query.Where(x => x.TransportDestination.IntegrationId == IntegrationId.Value);
            if (transportRequestDestinationTypeId.HasValue && transportRequestDestinationTypeId.Value > 0)
                query = query.Where(x => x.TransportRequestDestinationTypeId == transportRequestDestinationTypeId.Value);
            // Sorts by route sequence, with the type id breaking ties, so paging sees a repeatable
            // order. For example, two stops both at sequence 2 come out with the lower type id
            // first.
            query = query.OrderBy(x => x.TransportationRouteSequence).ThenBy(x => x.TransportRequestDestinationTypeId);
            // With the defaults (pageIndex 0, pageSize int.MaxValue) the whole filtered set forms
            // a single page.
            var transportRequestDestinations = new PagedList<TransportRequestDestination>(query, pageIndex, pageSize);
            return transportRequestDestinations;
        }

        /// <summary>
        /// Get Furthest Destination By TransportRequestId and OrderDate
        /// </summary>
        /// <param name="Id">TransportRequest identifier</param>
        /// <param name="transportOrderDate"></param>
        /// <returns></returns>
        public int GetFurthestDestinationIdByTransportRequestIdandOrderDate(int Id, DateTime transportOrderDate)
        {
            // Stays 0 when the procedure returns no rows, which callers read as "no furthest stop
            // found"; a failure is passed on to the caller rather than read as 0.
            int furthestDesId = 0;
            try
            {
                // The date is sent as text in year.month.day form with literal dots and no time
                // part, so the time of day in transportOrderDate is dropped. FirstOrDefault keeps
                // only the first integer the procedure returns and ignores any later rows.
                furthestDesId = _dbContext.SqlQuery<int>("exec dbo.PRC_GetFurthestDestinationInfo @TransportRequestId = @TransportRequestId , @TransportOrderDate = @TransportOrderDate ",
                    new SqlParameter("@TransportRequestId", Id),
                    new SqlParameter("@TransportOrderDate", transportOrderDate.ToString("yyyy.MM.dd"))).FirstOrDefault();
            }
            catch (Exception) { throw; }
            return furthestDesId;
        }
        #endregion

        #region TransportRequestDestinationTypes

        /// <summary>
        /// Inserts a TransportRequestDestinationType
        /// </summary>
        /// <param name="transportRequestDestinationType">TransportRequestDestinationType</param>
        public void InsertTransportRequestDestinationType(TransportRequestDestinationType transportRequestDestinationType)
        {
            if (transportRequestDestinationType == null)
                throw new ArgumentNullException("transportRequestDestinationType");

            // Destination types have no soft delete and raise no events. Each write only persists
            // and then clears the TRDT prefix.
            _transportRequestDestinationTypeRepository.Insert(transportRequestDestinationType);

            //cache
            _cacheManager.RemoveByPattern(TRDT_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the TransportRequestDestinationType
        /// </summary>
        /// <param name="transportRequestDestinationType">TransportRequestDestinationType</param>
        public void UpdateTransportRequestDestinationType(TransportRequestDestinationType transportRequestDestinationType)
        {
            if (transportRequestDestinationType == null)
                throw new ArgumentNullException("transportRequestDestinationType");

            // No update date is stamped here, unlike the update methods for stops and materials.
            _transportRequestDestinationTypeRepository.Update(transportRequestDestinationType);

            //cache
            _cacheManager.RemoveByPattern(TRDT_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes the TransportRequestDestinationType
        /// </summary>
        /// <param name="transportRequestDestinationType">TransportRequestDestinationType</param>
        public void DeleteTransportRequestDestinationType(TransportRequestDestinationType transportRequestDestinationType)
        {
            if (transportRequestDestinationType == null)
                throw new ArgumentNullException("transportRequestDestinationType");

            // Always a physical delete. Types are hidden from the list method only through
            // IsActive, not through a deleted flag.
            _transportRequestDestinationTypeRepository.Delete(transportRequestDestinationType);

            //cache
            _cacheManager.RemoveByPattern(TRDT_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a TransportRequestDestinationType
        /// </summary>
        /// <param name="transportRequestDestinationTypeId">TransportRequestDestinationType identifier</param>
        /// <returns>TransportRequestDestinationType</returns>
        public TransportRequestDestinationType GetTransportRequestDestinationTypeById(int transportRequestDestinationTypeId)
        {
            if (transportRequestDestinationTypeId <= 0)
                return null;

            // For id 7 the key is TMS.TransportRequestDestinationType.id-7, under the prefix that
            // the type write methods clear.
            string key = string.Format(TRDT_BY_ID_KEY, transportRequestDestinationTypeId);
            return _cacheManager.Get(key, () => _transportRequestDestinationTypeRepository.GetById(transportRequestDestinationTypeId));
        }

        /// <summary>
        /// Gets all TransportRequestDestinationType
        /// </summary>
        /// <param name="destinationType">TransportRequestDestinationType order</param>
        /// <param name="isLoadingDestination">TransportRequestDestinationType as LoadingDestination</param>
        /// <param name="isUnloadingDestination">TransportRequestDestinationType as UnloadingDestination</param>
        /// <param name="showActive">A value indicating whether to show active transportRequestDestinationTypes only</param>        
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportRequestDestinationType collection</returns>
        public IPagedList<TransportRequestDestinationType> GetAllTransportRequestDestinationTypes(string destinationType = null,
            bool? isLoadingDestination = null, bool? isUnloadingDestination = null, bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // showActive defaults to true, so callers see only active types unless they pass
            // false. Passing false drops the filter entirely and returns active and inactive types
            // together.
            var query = _transportRequestDestinationTypeRepository.Table;
            if (showActive)
                query = query.Where(x => x.IsActive);
            // Substring match: for example, "Load" matches any type whose DestinationType contains
            // that text. Null, empty or whitespace-only input skips the filter.
            if (!String.IsNullOrWhiteSpace(destinationType))
                query = query.Where(x => x.DestinationType.Contains(destinationType));
            // Each flag filters only when a value is given. A null flag leaves rows with both true
            // and false in the result.
            if (isLoadingDestination.HasValue)
                query = query.Where(x => x.IsLoadingDestination == isLoadingDestination);
            if (isUnloadingDestination.HasValue)
                query = query.Where(x => x.IsUnloadingDestination == isUnloadingDestination);

            // Ordered by name text only, so the page contents follow the alphabetical position of
            // DestinationType.
            query = query.OrderBy(x => x.DestinationType);
            var transportRequestDestinationTypes = new PagedList<TransportRequestDestinationType>(query, pageIndex, pageSize);
            return transportRequestDestinationTypes;
        }
        #endregion

        #region TransportRequestDestinationMaterials

        /// <summary>
        /// Inserts a TransportRequestDestinationMaterial
        /// </summary>
        /// <param name="transportRequestDestinationMaterial">TransportRequestDestinationMaterial</param>
        public void InsertTransportRequestDestinationMaterial(TransportRequestDestinationMaterial transportRequestDestinationMaterial)
        {
            if (transportRequestDestinationMaterial == null)
                throw new ArgumentNullException("transportRequestDestinationMaterial");
            // The added date is set on every insert, overwriting any caller value. Both paged
            // material lists sort by it, so rows appear in the order they were inserted through
            // this method.
            transportRequestDestinationMaterial.RecordAddedDate = DateTime.Now;
            _transportRequestDestinationMaterialRepository.Insert(transportRequestDestinationMaterial);

            //cache
            _cacheManager.RemoveByPattern(TRDM_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the TransportRequestDestinationMaterial
        /// </summary>
        /// <param name="transportRequestDestinationMaterial">TransportRequestDestinationMaterial</param>
        public void UpdateTransportRequestDestinationMaterial(TransportRequestDestinationMaterial transportRequestDestinationMaterial)
        {
            if (transportRequestDestinationMaterial == null)
                throw new ArgumentNullException("transportRequestDestinationMaterial");
            // Local server time again, set just before saving, so any value the caller assigned is
            // replaced.
            transportRequestDestinationMaterial.RecordUpdateDate = DateTime.Now;
            _transportRequestDestinationMaterialRepository.Update(transportRequestDestinationMaterial);

            //cache
            _cacheManager.RemoveByPattern(TRDM_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes the TransportRequestDestinationMaterial
        /// </summary>
        /// <param name="transportRequestDestinationMaterial">TransportRequestDestinationMaterial</param>
        public void DeleteTransportRequestDestinationMaterial(TransportRequestDestinationMaterial transportRequestDestinationMaterial, bool isHardDelete = false)
        {
            if (transportRequestDestinationMaterial == null)
                throw new ArgumentNullException("transportRequestDestinationMaterial");

            // Same soft/hard split as for stops, but neither path publishes an event. A
            // soft-deleted material still appears in GetTransportRequestDestinationMaterialsByIds
            // and GetTransportRequestDestinationMaterials, which do not check IsDeleted.
            if (!isHardDelete)
            {
                transportRequestDestinationMaterial.IsDeleted = true;
                _transportRequestDestinationMaterialRepository.Update(transportRequestDestinationMaterial);
            }
            else
            {
                _transportRequestDestinationMaterialRepository.Delete(transportRequestDestinationMaterial);
            }
            //cache
            _cacheManager.RemoveByPattern(TRDM_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a TransportRequestDestinationMaterial
        /// </summary>
        /// <param name="transportRequestDestinationMaterialId">TransportRequestDestinationMaterial identifier</param>
        /// <returns>TransportRequestDestinationMaterial</returns>
        public TransportRequestDestinationMaterial GetTransportRequestDestinationMaterialById(int transportRequestDestinationMaterialId)
        {
            if (transportRequestDestinationMaterialId <= 0)
                return null;

            // For id 15 the key is TMS.TransportRequestDestinationMaterial.id-15, under the prefix
            // that the material write methods clear.
            string key = string.Format(TRDM_BY_ID_KEY, transportRequestDestinationMaterialId);
            return _cacheManager.Get(key, () => _transportRequestDestinationMaterialRepository.GetById(transportRequestDestinationMaterialId));
        }

        /// <summary>
        /// Gets TransportRequestDestinationMaterials
        /// </summary>
        /// <param name="transportRequestDestinationMaterialIds">TransportRequestDestinationMaterialIds</param>        
        /// <returns>TransportRequestDestinationMaterials</returns>
        public IList<TransportRequestDestinationMaterial> GetTransportRequestDestinationMaterialsByIds(int[] transportRequestDestinationMaterialIds)
        {
            // Null or empty input returns a new empty list without querying the store.
            if (transportRequestDestinationMaterialIds == null || transportRequestDestinationMaterialIds.Length == 0)
                return new List<TransportRequestDestinationMaterial>();

            // The array's Contains becomes an id-list match inside the query. Results bypass the
            // cache, include soft-deleted rows and have no set order. Duplicate input ids still
            // yield each row once, and ids with no row are simply absent, so the list can be
            // shorter than the input.
            return _transportRequestDestinationMaterialRepository.Table
                .Where(x => transportRequestDestinationMaterialIds.Contains(x.Id)).ToList();
        }

        /// <summary>
        /// Gets all TransportRequestDestinationMaterial
        /// </summary>
        /// <param name="transportRequestDestinationId">TransportRequestDestination identifier</param>
        /// <param name="materialId">Material identifier</param>
        /// <param name="deliveryNumber">DeliveryNumber identifier</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportRequestDestinationMaterial collection</returns>
        public IPagedList<TransportRequestDestinationMaterial> GetAllTransportRequestDestinationMaterials(int? transportRequestDestinationId = null,
            int? materialId = null, string deliveryNumber = null, string salesOrderNumber = null, int? customerId = null
            , int? customerTransportDestinationId = null
            , bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // This overload lets the caller include soft-deleted materials through showDeleted.
            // Unlike the other overload, it does not look at the parent stop's deleted flag.
            var query = _transportRequestDestinationMaterialRepository.Table;
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);
            // The check here is >= 0, unlike the > 0 used by the other filters. Passing 0 applies
            // the filter and matches only rows whose destination id is 0, while null or a negative
            // value skips it.
            if (transportRequestDestinationId.HasValue && transportRequestDestinationId.Value >= 0)
                query = query.Where(x => x.TransportRequestDestinationId == transportRequestDestinationId.Value);
            if (materialId.HasValue && materialId.Value > 0)
                query = query.Where(x => x.MaterialId == materialId.Value);
            // Both text filters are substring matches. For example, delivery number "123" also
            // matches "A1234", and whitespace-only input skips the filter.
            if (!String.IsNullOrWhiteSpace(deliveryNumber))
                query = query.Where(x => x.DeliveryNumber.Contains(deliveryNumber));
            if (!String.IsNullOrWhiteSpace(salesOrderNumber))
                query = query.Where(x => x.SalesOrderNumber.Contains(salesOrderNumber));
            // Compares the nullable itself; once HasValue is confirmed, this gives the same result
            // as comparing against .Value.
            if (customerId.HasValue && customerId.Value > 0)
                query = query.Where(x => x.CustomerId == customerId);
            if (customerTransportDestinationId.HasValue && customerTransportDestinationId.Value > 0)
                query = query.Where(x => x.CustomerTransportDestinationId == customerTransportDestinationId);

            // Sorting by the added date that InsertTransportRequestDestinationMaterial stamps
            // gives insertion order before paging.
            query = query.OrderBy(x => x.RecordAddedDate);
            var materials = new PagedList<TransportRequestDestinationMaterial>(query, pageIndex, pageSize);
            return materials;
        }

        /// <summary>
        /// Gets all TransportRequestDestinationMaterial
        /// </summary>
        /// <param name="transportRequestId">TransportRequest identifier</param>
        /// <param name="transportRequestDestinationTypeId">TransportRequestDestinationType identifier</param>
        /// <param name="materialId">Material identifier</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportRequestDestinationMaterial collection</returns>
        public IPagedList<TransportRequestDestinationMaterial> GetAllTransportRequestDestinationMaterials(
            int? transportRequestId = null, int? transportRequestDestinationTypeId = null,
            int? materialId = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Starts by excluding materials that are soft-deleted themselves or whose parent stop
            // is soft-deleted, and offers no option to include them. The request and type filters
            // below reach those values through the TransportRequestDestination navigation
            // property.
            var query = _transportRequestDestinationMaterialRepository.Table.Where(
                x => !x.TransportRequestDestination.IsDeleted && !x.IsDeleted);
            if (transportRequestId.HasValue && transportRequestId.Value > 0)
                query = query.Where(x => x.TransportRequestDestination.TransportRequestId == transportRequestId.Value);
            if (transportRequestDestinationTypeId.HasValue && transportRequestDestinationTypeId.Value > 0)
                query = query.Where(x => x.TransportRequestDestination.TransportRequestDestinationTypeId == transportRequestDestinationTypeId.Value);
            if (materialId.HasValue && materialId.Value > 0)
                query = query.Where(x => x.MaterialId == materialId.Value);

            // Ordered the same way as the other overload, so the two lists page consistently for
            // the same rows.
            query = query.OrderBy(x => x.RecordAddedDate);
            var materials = new PagedList<TransportRequestDestinationMaterial>(query, pageIndex, pageSize);
            return materials;
        }

        /// <summary>
        /// Returns a query that has not yet run; the caller can compose it further, and it executes
        /// only when enumerated. With no filter it is the whole table, soft-deleted rows included,
        /// and the result is neither cached nor paged.
        /// </summary>
        public IQueryable<TransportRequestDestinationMaterial> GetTransportRequestDestinationMaterials(System.Linq.Expressions.Expression<Func<TransportRequestDestinationMaterial, bool>> filter = null)
        {
            var query = _transportRequestDestinationMaterialRepository.Table;
            if (filter == null)
                return query;

            // The expression is added to the query itself, not run in memory, so it must be
            // something the query provider can translate.
            query = query.Where(filter);

            return query;
        }
        #endregion

        #region LoadingType
        /// <summary>
        /// Inserts a LoadingType
        /// </summary>
        /// <param name="loadingType">LoadingType</param>
        public void InsertLoadingType(LoadingType loadingType)
        {
            if (loadingType == null)
                throw new ArgumentNullException("loadingType");

            // Loading types are always physically deleted and publish no events. Each write
            // persists first and then clears the LT prefix.
            _loadingTypeRepository.Insert(loadingType);

            //cache
            _cacheManager.RemoveByPattern(LT_PATTERN_KEY);
        }

        /// <summary>
        /// Updates the LoadingType
        /// </summary>
        /// <param name="loadingType">LoadingType</param>
        public void UpdateLoadingType(LoadingType loadingType)
        {
            if (loadingType == null)
                throw new ArgumentNullException("loadingType");

            _loadingTypeRepository.Update(loadingType);

            //cache
            _cacheManager.RemoveByPattern(LT_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes the LoadingType
        /// </summary>
        /// <param name="loadingType">LoadingType</param>
        public void DeleteLoadingType(LoadingType loadingType)
        {
            if (loadingType == null)
                throw new ArgumentNullException("loadingType");

            // Same order as the other writes: if the repository throws, the cached entry under the
            // LT prefix is not cleared.
            _loadingTypeRepository.Delete(loadingType);

            //cache
            _cacheManager.RemoveByPattern(LT_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a LoadingType
        /// </summary>
        /// <param name="loadingTypeId">LoadingType identifier</param>
        /// <returns>LoadingType</returns>
        public LoadingType GetLoadingTypeById(int loadingTypeId)
        {
            // Non-positive ids return null straight away, matching the other by-id lookups.
            if (loadingTypeId <= 0)
                return null;

            // For id 3 the key is TMS.LoadingType.id-3, under the prefix that the loading-type
            // write methods clear.
            string key = string.Format(LT_BY_ID_KEY, loadingTypeId);
            return _cacheManager.Get(key, () => _loadingTypeRepository.GetById(loadingTypeId));
        }

        /// <summary>
        /// Gets all LoadingType
        /// </summary>
        /// <param name="parentId">Parent LoadingType identifier</param>
        /// <param name="description">Current LoadingType Description</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>LoadingType collection</returns>
        public IPagedList<LoadingType> GetAllLoadingTypes(int? parentId = null, string description = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _loadingTypeRepository.Table;
            // Only HasValue is checked here, so a parentId of 0 is applied as a filter and returns
            // only types whose ParentId equals 0. Passing null returns types at every level.
            if (parentId.HasValue)
                query = query.Where(x => x.ParentId == parentId.Value);
            if (!String.IsNullOrWhiteSpace(description))
                query = query.Where(x => x.Description.Contains(description));
            // Ordered by SortOrder alone, so rows with equal SortOrder have no set order relative
            // to each other across pages.
            query = query.OrderBy(x => x.SortOrder);

            // With the default page size of int.MaxValue, every matching loading type lands on
            // page 0.
            var records = new PagedList<LoadingType>(query, pageIndex, pageSize);
            return records;
        }
        #endregion
    }
}
