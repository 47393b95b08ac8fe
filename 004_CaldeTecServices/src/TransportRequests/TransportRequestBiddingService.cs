/*
 * Stores, edits and looks up transport request biddings and their statuses through two
 * repositories, and accepts a bidding by running a stored procedure. Reads of a single record by
 * id go through the cache manager, under keys built from the id constants. Every write clears the
 * cached entries under the matching prefix, so the next read by id loads from the repository
 * again. Bidding inserts, updates and deletes also publish entity events, after the cache is
 * cleared; status writes only clear the cache. List methods add one Where clause for each filter
 * that is supplied and hand the ordered query to PagedList.
 */
#region

using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.Events;
using CaldeTec.Data;

#endregion

namespace CaldeTec.Services.TransportRequests
{
    /// <summary>
    /// Transport Request Bidding service
    /// </summary>
    public class TransportRequestBiddingService : ITransportRequestBiddingService
    {
        #region Constants

        /// <summary>
        /// Cache keys for single records are the id format with the id filled in, for example id 42
        /// gives "TMS.TransportRequestBidding.id-42". The pattern constants are the shared prefixes
        /// that writes pass to RemoveByPattern. The bidding constants and the status constants are
        /// kept apart, so each entity's writes target their own prefix.
        /// </summary>
        private const string TRB_BY_ID_KEY = "TMS.TransportRequestBidding.id-{0}";
        private const string TRB_PATTERN_KEY = "TMS.TransportRequestBidding.";
        private const string TRBS_BY_ID_KEY = "TMS.TransportRequestBiddingStatus.id-{0}";
        private const string TRBS_PATTERN_KEY = "TMS.TransportRequestBiddingStatus.";

        #endregion

        #region Fields

        /// <summary>
        /// Set once in the constructor and never reassigned. The bidding repository serves single
        /// reads, writes and list queries for biddings. The status repository does the same for
        /// statuses.
        /// </summary>
        private readonly IRepository<TransportRequestBidding> _transportRequestBiddingRepository;
        private readonly IRepository<TransportRequestBiddingStatus> _transportRequestBiddingStatusRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;
        private readonly IWorkContext _workContext;
        private readonly IDataProvider _dataProvider;
        private readonly IDbContext _dbContext;

        #endregion

        #region Constructor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="transportRequestBiddingRepository"></param>
        /// <param name="transportRequestBiddingStatusRepository"></param>
        /// <param name="cacheManager"></param>
        /// <param name="eventPublisher"></param>
        /// <param name="workContext"></param>
        /// <param name="dbContext"></param>
        /// <param name="dataProvider"></param>
        public TransportRequestBiddingService(IRepository<TransportRequestBidding> transportRequestBiddingRepository, IRepository<TransportRequestBiddingStatus> transportRequestBiddingStatusRepository, ICacheManager cacheManager, IEventPublisher eventPublisher, IWorkContext workContext, IDataProvider dataProvider, IDbContext dbContext)
        {
            _transportRequestBiddingRepository = transportRequestBiddingRepository;
            _transportRequestBiddingStatusRepository = transportRequestBiddingStatusRepository;
            _cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
            _workContext = workContext;
            _dataProvider = dataProvider;
            _dbContext = dbContext;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Insert transport request bidding
        /// </summary>
        /// <param name="transportRequestBidding">Transport request bidding</param>
        public void InsertTransportRequestBidding(TransportRequestBidding transportRequestBidding)
        {
            // A null entity is rejected before the repository, cache or event publisher is
            // touched, so nothing is half done.
            if (transportRequestBidding == null)
                throw new ArgumentNullException(nameof(transportRequestBidding));

            // The row is written before the cache is cleared. A read by id that runs after the
            // clear therefore loads the new state rather than caching the old one.
            _transportRequestBiddingRepository.Insert(transportRequestBidding);

            // Clears every cached bidding under the bidding prefix instead of a single key, since
            // the cache is keyed only by id here.
            _cacheManager.RemoveByPattern(TRB_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityInserted(transportRequestBidding);
        }

        /// <summary>
        /// Update transport request bidding
        /// </summary>
        /// <param name="transportRequestBidding">Transport request bidding</param>
        public void UpdateTransportRequestBidding(TransportRequestBidding transportRequestBidding)
        {
            // Same null guard as insert: it throws before the timestamp is set or anything is
            // saved.
            if (transportRequestBidding == null)
                throw new ArgumentNullException(nameof(transportRequestBidding));

            // The timestamp is set on the entity before Update, so it is saved in the same write.
            // DateTime.Now is local server time, not UTC.
            transportRequestBidding.RecordUpdateDate = DateTime.Now;

            _transportRequestBiddingRepository.Update(transportRequestBidding);

            // Clearing after the update stops GetTransportRequestBiddingById from serving the copy
            // cached before this change.
            _cacheManager.RemoveByPattern(TRB_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityUpdated(transportRequestBidding);
        }

        /// <summary>
        /// Delete transport request bidding
        /// </summary>
        /// <param name="transportRequestBidding">Transport request bidding</param>
        public void DeleteTransportRequestBidding(TransportRequestBidding transportRequestBidding)
        {
            // Throws on null before the delete, so the cache and event steps never run for a
            // missing entity.
            if (transportRequestBidding == null)
                throw new ArgumentNullException(nameof(transportRequestBidding));

            // Deletes through the repository first. The cached copy is then cleared, so a later
            // read by this id reaches the repository instead of returning the cached entity.
            _transportRequestBiddingRepository.Delete(transportRequestBidding);

            _cacheManager.RemoveByPattern(TRB_PATTERN_KEY);

            //event notification
            _eventPublisher.EntityDeleted(transportRequestBidding);
        }

        /// <summary>
        /// Gets a transport request bidding
        /// </summary>
        /// <param name="transportRequestBiddingId"></param>
        /// <returns></returns>
        public TransportRequestBidding GetTransportRequestBiddingById(int transportRequestBiddingId)
        {
            // Ids of zero or below return null at once, without a cache lookup or database query.
            // Callers such as AcceptTransportRequestBidding treat that null as not found.
            if (transportRequestBiddingId <= 0)
                return null;

            // Example: id 7 gives the key "TMS.TransportRequestBidding.id-7". The write methods
            // clear that key through the shared prefix.
            var key = string.Format(TRB_BY_ID_KEY, transportRequestBiddingId);
            // The lambda is the loader handed to the cache manager; it reads the bidding from the
            // repository by id.
            return _cacheManager.Get(key, () => _transportRequestBiddingRepository.GetById(transportRequestBiddingId));
        }

        /// <summary>
        /// Get paged transport request biddings by status
        /// </summary>
        /// <param name="transportRequestId"></param>
        /// <param name="biddingCompanyId"></param>
        /// <param name="isDefaultStatus"></param>
        /// <param name="isBiddingClosed"></param>
        /// <param name="isBiddingAccepted"></param>
        /// <param name="isBiddingDenied"></param>
        /// <param name="isBiddingRevised"></param>
        /// <param name="isBiddingCancelled"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IPagedList<TransportRequestBidding> GetTransportRequestBiddingsByStatus(int transportRequestId, int? biddingCompanyId = null, bool? isDefaultStatus = null, bool? isBiddingClosed = null, bool? isBiddingAccepted = null, bool? isBiddingDenied = null, bool? isBiddingRevised = null, bool? isBiddingCancelled = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The transport request filter is always applied, even for id 0 or a negative id,
            // which simply match whatever rows carry that value. The other filters only narrow
            // this set further.
            var query = _transportRequestBiddingRepository.Table.Where(x => x.TransportRequestId == transportRequestId);

            // A company id of null, zero or below means no company filter, so every bidder on the
            // request is kept.
            if (biddingCompanyId.HasValue && biddingCompanyId.Value > 0)
                query = query.Where(x => x.BiddingCompanyId == biddingCompanyId.Value);

            // Each status flag filter checks the bidding's related status record. Null skips the
            // filter. True or false keeps only biddings whose status flag equals that value, and
            // several flags combine with AND.
            if (isDefaultStatus.HasValue)
                query = query.Where(x => x.TransportRequestBiddingStatus.IsDefaultStatus == isDefaultStatus.Value);

            if (isBiddingClosed.HasValue)
                query = query.Where(x => x.TransportRequestBiddingStatus.IsBiddingClosed == isBiddingClosed.Value);

            if (isBiddingAccepted.HasValue)
                query = query.Where(x => x.TransportRequestBiddingStatus.IsBiddingAccepted == isBiddingAccepted.Value);

            if (isBiddingDenied.HasValue)
                query = query.Where(x => x.TransportRequestBiddingStatus.IsBiddingDenied == isBiddingDenied.Value);

            if (isBiddingRevised.HasValue)
                query = query.Where(x => x.TransportRequestBiddingStatus.IsBiddingRevised == isBiddingRevised.Value);

            // Example: isBiddingClosed true and isBiddingCancelled false keeps only biddings whose
            // status is closed but not cancelled.
            if (isBiddingCancelled.HasValue)
                query = query.Where(x => x.TransportRequestBiddingStatus.IsBiddingCancelled == isBiddingCancelled.Value);

            //return ordered biddings
            return new PagedList<TransportRequestBidding>(query.OrderByDescending(x => x.BiddingDate), pageIndex, pageSize);
        }

        /// <summary>
        /// Get paged transport request biddings
        /// </summary>
        /// <param name="transportRequestId"></param>
        /// <param name="biddingCompanyId"></param>
        /// <param name="biddingUserId"></param>
        /// <param name="biddingDateFrom"></param>
        /// <param name="biddingDateTo"></param>
        /// <param name="biddingNote"></param>
        /// <param name="transportRequestBiddingTypeId"></param>
        /// <param name="hasStopoverCost"></param>
        /// <param name="hasFinancialLiabilityInsurance"></param>
        /// <param name="hasAccommodationCost"></param>
        /// <param name="hasGuaranteeRequest"></param>
        /// <param name="transportRequestBiddingStatusId"></param>
        /// <param name="hasRevised"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IPagedList<TransportRequestBidding> GetAllTransportRequestBiddings(int? transportRequestId = null, int? biddingCompanyId = null, int? biddingUserId = null, DateTime? biddingDateFrom = null, DateTime? biddingDateTo = null, string biddingNote = null, int? transportRequestBiddingTypeId = null, bool? hasStopoverCost = null, bool? hasFinancialLiabilityInsurance = null, bool? hasAccommodationCost = null, bool? hasGuaranteeRequest = null, int? transportRequestBiddingStatusId = null, bool? hasRevised = null, int pageIndex = 0, int pageSize = int.MaxValue, int? contractorCompanyId = null)
        {
            // The query starts from every bidding and is narrowed step by step. Nothing runs
            // against the database until PagedList consumes it.
            var query = _transportRequestBiddingRepository.Table;

            //filter the company that owns the transport request
            if (contractorCompanyId.HasValue && contractorCompanyId.Value > 0)
                query = query.Where(x => x.TransportRequest.CompanyId == contractorCompanyId.Value);

            //filter transport request id
            if (transportRequestId.HasValue && transportRequestId.Value > 0)
                query = query.Where(x => x.TransportRequestId == transportRequestId.Value);

            //filter bidding company id
            if (biddingCompanyId.HasValue && biddingCompanyId.Value > 0)
                query = query.Where(x => x.BiddingCompanyId == biddingCompanyId.Value);

            //filter bidding user id
            if (biddingUserId.HasValue && biddingUserId.Value > 0)
                query = query.Where(x => x.BiddingUserId == biddingUserId.Value);

            //filter bidding date from
            if (biddingDateFrom.HasValue)
                query = query.Where(x => x.BiddingDate >= biddingDateFrom.Value);

            //filter bidding date to
            if (biddingDateTo.HasValue)
                query = query.Where(x => x.BiddingDate <= biddingDateTo.Value);

            //filter bidding note
            if (!string.IsNullOrWhiteSpace(biddingNote))
                query = query.Where(x => x.BiddingNote.Contains(biddingNote));

            //filter transport request bidding type id
            if (transportRequestBiddingTypeId.HasValue)
                query = query.Where(x => x.TransportRequestBiddingTypeId == transportRequestBiddingTypeId.Value);

            //filter has stopover cost
            if (hasStopoverCost.HasValue)
                query = query.Where(x => x.HasStopoverCost == hasStopoverCost.Value);

            //filter has financial liability insurance
            if (hasFinancialLiabilityInsurance.HasValue)
                query = query.Where(x => x.HasFinancialLiabilityInsurance == hasFinancialLiabilityInsurance.Value);

            //filter has accommodation cost
            if (hasAccommodationCost.HasValue)
                query = query.Where(x => x.HasAccommodationCost == hasAccommodationCost.Value);

            //filter has guarantee request
            if (hasGuaranteeRequest.HasValue)
                query = query.Where(x => x.HasGuaranteeRequest == hasGuaranteeRequest.Value);

            //filter transport request bidding status id
            if (transportRequestBiddingStatusId.HasValue && transportRequestBiddingStatusId.Value > 0)
                query = query.Where(x => x.TransportRequestBiddingStatusId == transportRequestBiddingStatusId.Value);

            //filter has been revised
            if (hasRevised.HasValue)
                query = query.Where(x => hasRevised.Value ? x.RevisedCount > 0 : x.RevisedCount == 0);

            // Newest BiddingDate first. pageIndex and pageSize go straight to PagedList, and the
            // defaults ask for the first page with the largest possible size. Optional id filters
            // are applied only when greater than zero, except the bidding type id, which is
            // applied whenever it has a value. Both date bounds are inclusive, and the note filter
            // uses Contains and is skipped when blank. For hasRevised, true keeps rows with
            // RevisedCount above zero and false keeps rows where it is exactly zero.
            return new PagedList<TransportRequestBidding>(query.OrderByDescending(x => x.BiddingDate), pageIndex, pageSize);
        }

        /// <summary>
        /// Accept transport request bidding
        /// </summary>
        /// <param name="acceptedBiddingId"></param>
        public void AcceptTransportRequestBidding(int acceptedBiddingId)
        {
            // Ids of zero or below throw ArgumentException before any lookup, unlike
            // GetTransportRequestBiddingById, which would return null.
            if (acceptedBiddingId <= 0)
                throw new ArgumentException(nameof(acceptedBiddingId));

            // Loads through the cache-backed getter. The bidding's TransportRequestId feeds the
            // second stored procedure parameter.
            var acceptedBidding = GetTransportRequestBiddingById(acceptedBiddingId);
            if (acceptedBidding == null)
                throw new ArgumentNullException("No transport request bidding found with the specified id!");

            //load accepted bidding status
            var acceptedBiddingStatus = GetAllTransportRequestBiddingStatus(null, null, true, true, null, null, null).FirstOrDefault();
            // The accepted status is the first active status that is both closed and accepted.
            // With several matches, the one whose description sorts first wins. A missing status
            // throws before any SQL runs.
            if (acceptedBiddingStatus == null)
                throw new ArgumentNullException("No accepted status found!");

            //load denied bidding status
            var deniedBiddingStatus = GetAllTransportRequestBiddingStatus(null, null, true, null, true, null, false).FirstOrDefault();
            // The denied status must be active, closed, denied and not cancelled. The arguments
            // are positional, so the seventh argument is isBiddingCancelled.
            if (deniedBiddingStatus == null)
                throw new ArgumentNullException("No denied status found!");

            //load cancelled bidding status
            var cancelledBiddingStatus = GetAllTransportRequestBiddingStatus(null, null, true, null, null, null, true, true, 0, int.MaxValue).FirstOrDefault();
            // The cancelled status must be active, closed and cancelled. The extra arguments
            // repeat the defaults: showActive true, page 0, page size int.MaxValue. All three
            // statuses are found before any parameter is built, so the procedure never runs with a
            // missing id.
            if (cancelledBiddingStatus == null)
                throw new ArgumentNullException("No cancelled status found!");

            //prepare parameter
            var sqlParamAcceptedBiddingId = _dataProvider.GetParameter();
            // The parameter name must match the @acceptedBiddingId placeholder in the EXEC text,
            // or the command cannot bind it.
            sqlParamAcceptedBiddingId.ParameterName = "acceptedBiddingId";
            sqlParamAcceptedBiddingId.Value = acceptedBiddingId;
            sqlParamAcceptedBiddingId.DbType = System.Data.DbType.Int32;

            //prepare parameter
            var sqlParamTransportRequestId = _dataProvider.GetParameter();
            sqlParamTransportRequestId.ParameterName = "transportRequestId";
            // Taken from the loaded bidding rather than from the caller, so the procedure gets the
            // request this bidding actually belongs to.
            sqlParamTransportRequestId.Value = acceptedBidding.TransportRequestId;
            sqlParamTransportRequestId.DbType = System.Data.DbType.Int32;

            var sqlParamAcceptedBiddingStatusId = _dataProvider.GetParameter();
            sqlParamAcceptedBiddingStatusId.ParameterName = "acceptedStatusId";
            // Status ids come from the records found above. They are looked up on each call and
            // not cached by this method.
            sqlParamAcceptedBiddingStatusId.Value = acceptedBiddingStatus.Id;
            sqlParamAcceptedBiddingStatusId.DbType = System.Data.DbType.Int32;

            var sqlParamDeniedBiddingStatusId = _dataProvider.GetParameter();
            sqlParamDeniedBiddingStatusId.ParameterName = "deniedStatusId";
            // Bound to @deniedStatusId in the command text.
            sqlParamDeniedBiddingStatusId.Value = deniedBiddingStatus.Id;
            sqlParamDeniedBiddingStatusId.DbType = System.Data.DbType.Int32;

            var sqlParamCancelledBiddingStatusId = _dataProvider.GetParameter();
            sqlParamCancelledBiddingStatusId.ParameterName = "cancelledStatusId";
            // Bound to @cancelledStatusId. The five parameters are passed in the same order as the
            // placeholders in the EXEC statement.
            sqlParamCancelledBiddingStatusId.Value = cancelledBiddingStatus.Id;
            sqlParamCancelledBiddingStatusId.DbType = System.Data.DbType.Int32;

            //execute stored procedure
            _dbContext.ExecuteSqlCommand("EXEC [SP_AcceptTransportRequestBidding] @acceptedBiddingId, @transportRequestId, @acceptedStatusId, @deniedStatusId, @cancelledStatusId", false, null, sqlParamAcceptedBiddingId, sqlParamTransportRequestId, sqlParamAcceptedBiddingStatusId, sqlParamDeniedBiddingStatusId, sqlParamCancelledBiddingStatusId);

            // The stored procedure changes bidding rows outside the repository, so every cached
            // bidding is cleared to stop reads by id returning the state from before acceptance.
            // No entity event is published for this change.
            _cacheManager.RemoveByPattern(TRB_PATTERN_KEY);
        }

        /// <summary>
        /// Insert transport request bidding status
        /// </summary>
        /// <param name="transportRequestBiddingStatus"></param>
        public void InsertTransportRequestBiddingStatus(TransportRequestBiddingStatus transportRequestBiddingStatus)
        {
            // Status writes guard against null like the bidding writes do, but publish no entity
            // events.
            if (transportRequestBiddingStatus == null)
                throw new ArgumentNullException(nameof(transportRequestBiddingStatus));

            // Inserted before the status prefix is cleared, following the same order as the
            // bidding writes.
            _transportRequestBiddingStatusRepository.Insert(transportRequestBiddingStatus);

            // Only status entries are targeted. Biddings that hold this status keep their cached
            // copies until a bidding write clears them.
            _cacheManager.RemoveByPattern(TRBS_PATTERN_KEY);
        }

        /// <summary>
        /// Update transport request bidding status
        /// </summary>
        /// <param name="transportRequestBiddingStatus"></param>
        public void UpdateTransportRequestBiddingStatus(TransportRequestBiddingStatus transportRequestBiddingStatus)
        {
            // Throws on null before the repository update.
            if (transportRequestBiddingStatus == null)
                throw new ArgumentNullException(nameof(transportRequestBiddingStatus));

            // Unlike UpdateTransportRequestBidding, no update timestamp is set here.
            _transportRequestBiddingStatusRepository.Update(transportRequestBiddingStatus);

            // Clears cached statuses so GetTransportRequestBiddingStatusById reloads the edited
            // record.
            _cacheManager.RemoveByPattern(TRBS_PATTERN_KEY);
        }

        /// <summary>
        /// Delete transport request bidding status
        /// </summary>
        /// <param name="transportRequestBiddingStatus"></param>
        public void DeleteTransportRequestBiddingStatus(TransportRequestBiddingStatus transportRequestBiddingStatus)
        {
            // Throws on null before the repository delete.
            if (transportRequestBiddingStatus == null)
                throw new ArgumentNullException(nameof(transportRequestBiddingStatus));

            // Deleted through the repository. The cache clear that follows stops reads by id from
            // returning the removed status.
            _transportRequestBiddingStatusRepository.Delete(transportRequestBiddingStatus);

            // Clears every cached status under the status prefix after the delete.
            _cacheManager.RemoveByPattern(TRBS_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a transport request bidding status
        /// </summary>
        /// <param name="transportRequestBiddingStatusId"></param>
        /// <returns></returns>
        public TransportRequestBiddingStatus GetTransportRequestBiddingStatusById(int transportRequestBiddingStatusId)
        {
            // Ids of zero or below return null without touching the cache or the repository.
            if (transportRequestBiddingStatusId <= 0)
                return null;

            // Example: id 3 gives "TMS.TransportRequestBiddingStatus.id-3". The status write
            // methods clear that key through their prefix.
            var key = string.Format(TRBS_BY_ID_KEY, transportRequestBiddingStatusId);
            // The repository loader is handed to the cache manager, keyed per status id.
            return _cacheManager.Get(key, () => _transportRequestBiddingStatusRepository.GetById(transportRequestBiddingStatusId));
        }

        /// <summary>
        /// Gets a paged transport request bidding statuses
        /// </summary>
        /// <param name="biddingStatusDescription"></param>
        /// <param name="isDefaultStatus"></param>
        /// <param name="isBiddingClosed"></param>
        /// <param name="isBiddingAccepted"></param>
        /// <param name="isBiddingDenied"></param>
        /// <param name="isBiddingRevised"></param>
        /// <param name="isBiddingCancelled"></param>
        /// <param name="showActive"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IPagedList<TransportRequestBiddingStatus> GetAllTransportRequestBiddingStatus(string biddingStatusDescription = null, bool? isDefaultStatus = null, bool? isBiddingClosed = null, bool? isBiddingAccepted = null, bool? isBiddingDenied = null, bool? isBiddingRevised = null, bool? isBiddingCancelled = null, bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Starts from every status. With showActive left at its default of true, only active
            // statuses remain, which is why AcceptTransportRequestBidding only ever picks an
            // active status.
            var query = _transportRequestBiddingStatusRepository.Table;

            //filter entity status
            if (showActive)
                query = query.Where(x => x.IsActive == true);

            //filter description
            if (!string.IsNullOrWhiteSpace(biddingStatusDescription))
                query = query.Where(x => x.BiddingStatusDescription.Contains(biddingStatusDescription));

            //filter, is default status
            if (isDefaultStatus.HasValue)
                query = query.Where(x => x.IsDefaultStatus == isDefaultStatus.Value);

            //filter, is bidding closed
            if (isBiddingClosed.HasValue)
                query = query.Where(x => x.IsBiddingClosed == isBiddingClosed.Value);

            //filter, is bidding accepted
            if (isBiddingAccepted.HasValue)
                query = query.Where(x => x.IsBiddingAccepted == isBiddingAccepted.Value);

            //filter, is bidding denied
            if (isBiddingDenied.HasValue)
                query = query.Where(x => x.IsBiddingDenied == isBiddingDenied.Value);

            //filter, is bidding revised
            if (isBiddingRevised.HasValue)
                query = query.Where(x => x.IsBiddingRevised == isBiddingRevised.Value);

            //filter, is bidding cancelled
            if (isBiddingCancelled.HasValue)
                query = query.Where(x => x.IsBiddingCancelled == isBiddingCancelled.Value);

            // Sorted by description ascending. That order decides which record FirstOrDefault
            // returns when several statuses match the same flags. A blank description skips the
            // Contains filter, and each null flag leaves that flag unfiltered.
            return new PagedList<TransportRequestBiddingStatus>(query.OrderBy(x => x.BiddingStatusDescription), pageIndex, pageSize);
        }

        #endregion
    }
}
