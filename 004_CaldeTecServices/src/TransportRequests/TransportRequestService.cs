/*
 * Stores, reads and caches transport requests and their related invitees, statuses, watch lists,
 * files, questions and file types, with one repository per entity and a cache manager in front of
 * the single-record reads. Most writes stamp a date where the entity has one, persist through the
 * repository, publish an entity event for most entity types, and remove that entity's cached keys
 * by pattern prefix so later reads by id go back to the database. Soft deletes set IsDeleted and
 * update the row, while hard deletes remove it. List methods build filtered LINQ queries and hand
 * them to PagedList for paging. Request numbers come from a counter kept in a stored setting,
 * which is read and advanced under a process-wide lock.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Caching;
using CaldeTec.Services.Events;
using CaldeTec.Services.Configuration;
using CaldeTec.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.TransportRequests
{
    /// <summary>
    /// Each entity section has the same shape: a null check that throws ArgumentNullException, a
    /// date stamp where the entity has one, the repository call, and cache invalidation by that
    /// entity's pattern. Single-record getters return null for ids of zero or less before touching
    /// the cache, so callers must treat null as both "not found" and "invalid id".
    /// </summary>
    public class TransportRequestService : ITransportRequestService
    {
        #region Constants

        /// <summary>
        /// By-id and by-number keys are built with string.Format, so request 15 is cached under
        /// TMS.TransportRequest.id-15. Both key forms start with TR_PATTERN_KEY, and that shared
        /// prefix is what lets one RemoveByPattern call after a write drop every cached request
        /// entry.
        /// </summary>
        private const string TR_BY_ID_KEY = "TMS.TransportRequest.id-{0}";
        private const string TR_BY_NUMBER_KEY = "TMS.TransportRequest.no-{0}";
        private const string TR_PATTERN_KEY = "TMS.TransportRequest.";

        /// <summary>
        /// The invitee, status, watch-list, file, question and file-type keys follow the same
        /// pairing: an id key read by the matching GetXById, and a pattern prefix removed by that
        /// entity's writes. A write to one entity clears only its own prefix, so cached records of
        /// other entities stay in place.
        /// </summary>
        private const string TRI_BY_ID_KEY = "TMS.TransportRequestInvitee.id-{0}";
        private const string TRI_PATTERN_KEY = "TMS.TransportRequestInvitee.";

        private const string TRS_BY_ID_KEY = "TMS.TransportRequestStatus.id-{0}";
        private const string TRS_PATTERN_KEY = "TMS.TransportRequestStatus.";

        private const string TRWL_BY_ID_KEY = "TMS.TransportRequestWatchList.id-{0}";
        private const string TRWL_PATTERN_KEY = "TMS.TransportRequestWatchList.";

        private const string TRF_BY_ID_KEY = "TMS.TransportRequestFile.id-{0}";
        private const string TRF_PATTERN_KEY = "TMS.TransportRequestFile.";

        private const string TRFAQ_BY_ID_KEY = "TMS.TransportRequestFaq.id-{0}";
        private const string TRFAQ_PATTERN_KEY = "TMS.TransportRequestFaq.";

        private const string TRFT_BY_ID_KEY = "TMS.TransportRequestFileType.id-{0}";
        private const string TRFT_PATTERN_KEY = "TMS.TransportRequestFileType.";

        #endregion

        #region Fields

        /// <summary>
        /// There is one repository per entity. Table is queried with LINQ by the list methods,
        /// GetById backs the cached getters, and Insert, Update and Delete persist writes.
        /// </summary>
        private readonly IRepository<TransportRequest> _transportRequestRepository;
        private readonly IRepository<TransportRequestInvitee> _transportRequestInviteeRepository;
        private readonly IRepository<TransportRequestStatus> _transportRequestStatusRepository;
        private readonly IRepository<TransportRequestWatchList> _transportRequestWatchListRepository;
        private readonly IRepository<TransportRequestFile> _transportRequestFileRepository;
        private readonly IRepository<TransportRequestFaq> _transportRequestFaqRepository;
        private readonly IRepository<TransportRequestFileType> _transportRequestFileTypeRepository;
        private readonly IRepository<TransportOrderStatus> _transportOrderStatusRepository;
        /// <summary>
        /// Only single-record reads go through _cacheManager, keyed by the constants above. The
        /// list queries in this class are not cached and always run against the repository.
        /// </summary>
        private readonly ICacheManager _cacheManager;
        /// <summary>
        /// Events are published for inserts, updates and hard deletes of requests, invitees, watch
        /// lists, files and questions. Statuses and file types raise no events in this class.
        /// </summary>
        private readonly IEventPublisher _eventPublisher;
        private readonly ISettingService _settingService;
        /// <summary>
        /// GetCurrentTransportRequestNumber is the only user of _dbContext and _dataProvider. It
        /// uses them together to read the counter row with a raw parameterized query, bypassing the
        /// settings cache.
        /// </summary>
        private readonly IDbContext _dbContext;
        private readonly IDataProvider _dataProvider;
        /// <summary>
        /// This settings object is handed to ISettingService.SaveSetting by
        /// GetCurrentTransportRequestNumber. That method writes the advanced counter into
        /// TransportRequestNumber first, so the field changes in memory each time a number is
        /// issued.
        /// </summary>
        private readonly TransportSettings _transportSettings;

        /// <summary>
        /// The lock object is static, so number generation is serialized across every instance of
        /// this service in the process, not just within one instance. The read, format, increment
        /// and save steps have to stay together inside it, or two callers could read the same
        /// counter value.
        /// </summary>
        private static readonly object _transportRequestNumberLock = new object();

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor only stores its arguments and checks none of them for null. A missing
        /// dependency therefore shows up as a NullReferenceException in the first method that uses
        /// it.
        /// </summary>
        public TransportRequestService(IRepository<TransportRequest> transportRequestRepository,
            IRepository<TransportRequestInvitee> transportRequestInviteeRepository,
            IRepository<TransportRequestStatus> transportRequestStatusRepository,
            IRepository<TransportRequestWatchList> transportRequestWatchListRepository,
            IRepository<TransportRequestFile> transportRequestFileRepository,
            IRepository<TransportRequestFaq> transportRequestFaqRepository,
            IRepository<TransportRequestFileType> transportRequestFileTypeRepository,
            IRepository<TransportOrderStatus> transportOrderStatusRepository,
            ICacheManager cacheManager, IEventPublisher eventPublisher, ISettingService settingService,
            IDbContext dbContext, IDataProvider dataProvider, TransportSettings transportSettings)
        {
            this._transportRequestRepository = transportRequestRepository;
            this._transportRequestInviteeRepository = transportRequestInviteeRepository;
            this._transportRequestStatusRepository = transportRequestStatusRepository;
            this._transportRequestWatchListRepository = transportRequestWatchListRepository;
            this._transportRequestFileRepository = transportRequestFileRepository;
            this._transportRequestFaqRepository = transportRequestFaqRepository;
            this._transportRequestFileTypeRepository = transportRequestFileTypeRepository;
            this._transportOrderStatusRepository = transportOrderStatusRepository;
            this._cacheManager = cacheManager;
            this._eventPublisher = eventPublisher;
            this._settingService = settingService;
            this._dbContext = dbContext;
            this._dataProvider = dataProvider;
            this._transportSettings = transportSettings;
        }

        #endregion

        #region Methods

        #region TransportRequest

        /// <summary>
        /// Inserts TransportRequest
        /// </summary>
        /// <param name="transportRequest">TransportRequest</param>
        public void InsertTransportRequest(TransportRequest transportRequest)
        {
            if (transportRequest == null)
                throw new ArgumentNullException("transportRequest");

            // Every insert overwrites the create date with local time, discarding any value the
            // caller set. GetAllTransportRequests sorts by this field and filters on it through
            // the created-date bounds.
            transportRequest.TransportRequestCreateDate = DateTime.Now;

            _transportRequestRepository.Insert(transportRequest);

            _eventPublisher.EntityInserted(transportRequest);

            // Clearing by pattern drops every cached request entry, both by-id and by-number keys,
            // not only the entries for this record.
            _cacheManager.RemoveByPattern(TR_PATTERN_KEY);
        }

        /// <summary>
        /// Updates TransportRequest
        /// </summary>
        /// <param name="transportRequest">TransportRequest</param>
        public void UpdateTransportRequest(TransportRequest transportRequest)
        {
            if (transportRequest == null)
                throw new ArgumentNullException("transportRequest");

            // Updates stamp RecordUpdateDate and leave the create date alone, so edits never move
            // a request in the newest-first ordering of GetAllTransportRequests.
            transportRequest.RecordUpdateDate = DateTime.Now;

            _transportRequestRepository.Update(transportRequest);

            _eventPublisher.EntityUpdated(transportRequest);

            _cacheManager.RemoveByPattern(TR_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes TransportRequest
        /// </summary>
        /// <param name="transportRequest">TransportRequest</param>
        /// <param name="isHardDelete">isHardDelete</param>
        public void DeleteTransportRequest(TransportRequest transportRequest, bool isHardDelete = false)
        {
            if (transportRequest == null)
                throw new ArgumentNullException("transportRequest");

            // A soft delete only sets IsDeleted and updates the row, with no event, so
            // EntityDeleted subscribers react only to hard deletes. A soft-deleted request can
            // still be read by id, but GetAllTransportRequests hides it unless showDeleted is
            // true.
            if (!isHardDelete)
            {
                transportRequest.IsDeleted = true;
                _transportRequestRepository.Update(transportRequest);
            }
            else
            {
                _transportRequestRepository.Delete(transportRequest);

                _eventPublisher.EntityDeleted(transportRequest);
            }

            // Both branches clear the request cache, so a copy cached before the delete is not
            // served by id afterwards.
            _cacheManager.RemoveByPattern(TR_PATTERN_KEY);
        }

        /// <summary>
        /// Gets TransportRequest by TransportRequest identifier
        /// </summary>
        /// <param name="transportRequestId">TransportRequest identifier</param>
        /// <returns>TransportRequest</returns>
        public TransportRequest GetTransportRequestById(int transportRequestId)
        {
            // Ids of zero or less return null with no cache lookup or query. For a valid id, a
            // cache miss runs the lambda, which loads the row with GetById.
            if (transportRequestId <= 0)
                return null;

            string key = string.Format(TR_BY_ID_KEY, transportRequestId);

            return _cacheManager.Get(key, () =>
            {
                return _transportRequestRepository.GetById(transportRequestId);
            });
        }

        /// <summary>
        /// Gets TransportRequest by TransportRequest identifier
        /// </summary>
        /// <param name="transportRequestNumber">TransportRequest Number</param>
        /// <returns>TransportRequest</returns>
        public TransportRequest GetTransportRequestByNumber(string transportRequestNumber)
        {
            // Null, empty or whitespace-only numbers return null at once. Otherwise the number is
            // matched exactly, and FirstOrDefault gives null when no request carries it. The cache
            // key embeds the raw number text, so two texts that differ in any character get
            // separate cache entries.
            if (string.IsNullOrWhiteSpace(transportRequestNumber))
                return null;

            string key = string.Format(TR_BY_NUMBER_KEY, transportRequestNumber);
            return _cacheManager.Get(key, () =>
            {
                return _transportRequestRepository.Table.FirstOrDefault(x => x.TransportRequestNumber == transportRequestNumber);
            });
        }

        /// <summary>
        /// Generate New TransportRequest Number
        /// </summary>
        public string GetCurrentTransportRequestNumber()
        {
            lock (_transportRequestNumberLock)
            {
            // Each call reads the next counter value from the stored setting, inside the lock and
            // again from the database: the settings of this request were loaded when it began, and
            // another request may have issued numbers since. It persists the increment through
            // ISettingService, whose cache is cleared first so that a setting row stored since is
            // updated, not added twice. The returned number is the one for the current call, not a
            // preview.
            var nameParameter = _dataProvider.GetParameter();
            // The setting name is bound to the @name parameter in the SQL text instead of being
            // concatenated into the query.
            nameParameter.ParameterName = "name";
            nameParameter.Value = "transportsettings.transportrequestnumber";
            var storedNumber = _dbContext.SqlQuery<string>("SELECT Value FROM Setting WHERE Name = @name", nameParameter).FirstOrDefault();
            // If no setting row exists, the query yields null and the in-memory setting value is
            // used instead. If the row's text is not a whole number, Convert.ToInt32 throws
            // FormatException, or OverflowException when the number is too large, and the counter
            // is not advanced.
            int currentNumber = storedNumber != null ? Convert.ToInt32(storedNumber) : _transportSettings.TransportRequestNumber;
            // The result is the literal prefix IH, then the two-digit year and two-digit month of
            // today, then the counter padded to at least six digits. For example, counter 42
            // becomes 000042. A counter of 1234567 prints all seven digits, because the 000000
            // format pads but never truncates. Nothing here resets the counter when the month
            // changes.
            var transportRequestNumber = string.Format("IH{0:yy}{0:MM}{1:000000}", DateTime.Today, currentNumber);

            // The counter is advanced only after the number has been formatted. For example, a
            // stored 42 yields a number ending in 000042 and saves 43 for the next call. The
            // in-memory setting holds the new value before SaveSetting runs.
            _transportSettings.TransportRequestNumber = currentNumber + 1;
            _settingService.ClearCache();
            _settingService.SaveSetting(_transportSettings);

            return transportRequestNumber;
            }
        }

        /// <summary>
        /// Gets all TransportRequest(s)
        /// </summary>
        /// <param name="ownerCompanyId">Company Id</param>
        /// <param name="userId">User Id</param>
        /// <param name="transportRequestType">TransportRequestType</param>
        /// <param name="plannedLoadingDateFrom">Planned Loading Date</param>
        /// <param name="plannedLodingDateTo">Planned Loading Date</param>
        /// <param name="showDeleted">Indicates whether to include deleted records</param>
        /// <param name="showTemporary">Indicates whether to include temporary records</param>
        /// <param name="invitedCompanyId">Filters based on invited company</param>
        /// <param name="totalTransportVolumeFrom"></param>
        /// <param name="totalTransportVolumeTo"></param>
        /// <param name="totalTransportWeightFrom"></param>
        /// <param name="totalTransportWeightTo"></param>
        /// <param name="invitesSent"></param>
        /// <param name="transportVehicleTypeId"></param>
        /// <param name="transportVehicleBoxTypeId"></param>
        /// <param name="description"></param>
        /// <param name="transportRequestStatusId"></param>
        /// <param name="isPublic"></param>
        /// <param name="isBiddable"></param>
        /// <param name="transportRequestExpireDateFrom"></param>
        /// <param name="transportRequestExpireDateTo"></param>
        /// <param name="transportRequestCreatedDateFrom"></param>
        /// <param name="transportRequestCreatedDateTo"></param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportRequest</returns>
        public IPagedList<TransportRequest> GetAllTransportRequests(int? ownerCompanyId = null,
            int? userId = null,
            TransportRequestType? transportRequestType = null,
            DateTime? plannedLoadingDateFrom = null,
            DateTime? plannedLodingDateTo = null,
            bool showDeleted = false,
            bool showTemporary = false,
            int? invitedCompanyId = null,
            decimal? totalTransportVolumeFrom = null,
            decimal? totalTransportVolumeTo = null,
            decimal? totalTransportWeightFrom = null,
            decimal? totalTransportWeightTo = null,
            bool? invitesSent = null,
            int? transportVehicleTypeId = null,
            int? transportVehicleBoxTypeId = null,
            string description = null,
            int? transportRequestStatusId = null,
            bool? isPublic = null,
            bool? isBiddable = null,
            int? targetingCategoryId = null,
            DateTime? transportRequestExpireDateFrom = null,
            DateTime? transportRequestExpireDateTo = null,
            DateTime? transportRequestCreatedDateFrom = null,
            DateTime? transportRequestCreatedDateTo = null,
            User currentUser = null,
            int? countryId = null, int? cityId = null, int? townId = null,
            bool showInvitedRequestsOnly = false,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            #region query

            // Filters are added one at a time to an IQueryable, so nothing executes until
            // PagedList reads it. Separate Where calls combine with AND; only the ORs inside a
            // single predicate widen the result.
            var query = _transportRequestRepository.Table;

            // A request with a null or empty number never appears in this list, whatever the other
            // filters say. A request becomes listable only once it has a number.
            query = query.Where(x => !string.IsNullOrEmpty(x.TransportRequestNumber));

            if (currentUser != null)
            {
                // For a caller who belongs to a company and is not filtering by owner, requests
                // whose ProjectStartDate is still in the future are hidden; a null start date
                // counts as already started. Passing an owner company id above zero skips this
                // rule, so the owner's own future requests stay visible.
                if (currentUser.CompanyId != null && (!ownerCompanyId.HasValue || ownerCompanyId.Value <= 0))
                {
                    query = query.Where(x => x.ProjectStartDate == null || x.ProjectStartDate <= DateTime.Now);
                }
            }

            // showDeleted and showTemporary both default to false, so deleted and temporary
            // requests are excluded unless the caller asks for them.
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (!showTemporary)
                query = query.Where(x => !x.IsTemporary);

            // The id filters ignore null, zero and negative values. An ownerCompanyId of 0
            // therefore behaves like no owner filter, which also turns on the marketplace rules in
            // the block further down.
            if (ownerCompanyId != null && ownerCompanyId.Value > 0)
                query = query.Where(x => x.CompanyId == ownerCompanyId.Value);

            if (userId != null && userId.Value > 0)
                query = query.Where(x => x.UserId == userId.Value);

            // The enum is compared by its integer value against the stored TransportRequestTypeId.
            if (transportRequestType != null && transportRequestType.HasValue)
                query = query.Where(x => x.TransportRequestTypeId == (int)transportRequestType.Value);

            // Every range bound in this method is inclusive, and when only one bound is given the
            // other side stays open. For example, plannedLoadingDateFrom alone keeps every request
            // that loads at or after that moment.
            if (plannedLoadingDateFrom.HasValue)
                query = query.Where(x => x.PlannedLoadingDateTime >= plannedLoadingDateFrom);

            if (plannedLodingDateTo.HasValue)
                query = query.Where(x => x.PlannedLoadingDateTime <= plannedLodingDateTo);

            if (totalTransportVolumeFrom != null && totalTransportVolumeFrom.HasValue)
                query = query.Where(x => x.TotalTransportVolume >= totalTransportVolumeFrom);

            if (totalTransportVolumeTo != null && totalTransportVolumeTo.HasValue)
                query = query.Where(x => x.TotalTransportVolume <= totalTransportVolumeTo);

            if (totalTransportWeightFrom != null && totalTransportWeightFrom.HasValue)
                query = query.Where(x => x.TotalTransportWeight >= totalTransportWeightFrom);

            if (totalTransportWeightTo != null && totalTransportWeightTo.HasValue)
                query = query.Where(x => x.TotalTransportWeight <= totalTransportWeightTo);

            if (transportVehicleTypeId != null && transportVehicleTypeId.HasValue && transportVehicleTypeId.Value > 0)
                query = query.Where(x => x.TransportVehicleTypeId == transportVehicleTypeId.Value);

            if (transportVehicleBoxTypeId != null && transportVehicleBoxTypeId.HasValue && transportVehicleBoxTypeId.Value > 0)
                query = query.Where(x => x.TransportVehicleBoxTypeId == transportVehicleBoxTypeId.Value);

            // Description is a substring match, so a search term also keeps requests whose
            // description contains it inside a longer word.
            if (!string.IsNullOrWhiteSpace(description))
            {
                query = query.Where(x => x.Description.Contains(description));
            }

            // A targeting category keeps requests aimed at that category and also every request
            // with no category. Untargeted requests therefore match any category passed in.
            if (targetingCategoryId.HasValue)
            {
                query = query.Where(x => x.TargetingCategoryId == null || x.TargetingCategoryId == targetingCategoryId);
            }

            // invitesSent filters either way: true keeps requests whose invites went out, false
            // keeps those whose invites did not, and null applies no filter.
            if (invitesSent.HasValue)
            {
                query = query.Where(x => x.InvitesSent == invitesSent.Value);
            }

            if (transportRequestCreatedDateFrom.HasValue)
            {
                query = query.Where(x => x.TransportRequestCreateDate >= transportRequestCreatedDateFrom.Value);
            }

            if (transportRequestCreatedDateTo.HasValue)
            {
                query = query.Where(x => x.TransportRequestCreateDate <= transportRequestCreatedDateTo.Value);
            }

            // The location filters look only at the first non-deleted destination, taken by lowest
            // TransportationRouteSequence. For example, destinations with sequence 1 (deleted,
            // country 10) and sequence 2 (country 20) match countryId 20 but not 10. The country,
            // city and town filters all test that same destination and combine with AND.
            if (countryId != null && countryId.Value > 0)
            {
                query = query.Where(x => x.TransportRequestDestinations
                    .Where(y => !y.IsDeleted)
                    .OrderBy(y => y.TransportationRouteSequence)
                    .FirstOrDefault().TransportDestination.CountryId == countryId.Value);
            }

            if (cityId != null && cityId.Value > 0)
            {
                query = query.Where(x => x.TransportRequestDestinations
                    .Where(y => !y.IsDeleted)
                    .OrderBy(y => y.TransportationRouteSequence)
                    .FirstOrDefault().TransportDestination.CityId == cityId.Value);
            }

            if (townId != null && townId.Value > 0)
            {
                query = query.Where(x => x.TransportRequestDestinations
                    .Where(y => !y.IsDeleted)
                    .OrderBy(y => y.TransportationRouteSequence)
                    .FirstOrDefault().TransportDestination.TownId == townId.Value);
            }

            // Only status ids above zero filter here, but the default-status rule below checks
            // only HasValue. A status id of 0 therefore applies neither rule, and non-owner
            // callers see requests in every status regardless of expiry.
            if (transportRequestStatusId.HasValue && transportRequestStatusId.Value > 0)
            {
                query = query.Where(x => x.TransportRequestStatusId == transportRequestStatusId.Value);
            }

            // The expiry bounds compare the nullable TransportRequestExpireDate, so a request with
            // no expiry date falls outside any bound that is given.
            if (transportRequestExpireDateFrom.HasValue || transportRequestExpireDateTo.HasValue)
            {
                if (transportRequestExpireDateFrom.HasValue)
                {
                    query = query.Where(x => x.TransportRequestExpireDate >= transportRequestExpireDateFrom);
                }

                if (transportRequestExpireDateTo.HasValue)
                {
                    query = query.Where(x => x.TransportRequestExpireDate <= transportRequestExpireDateTo);
                }
            }

            // This block applies only when no owner company above zero is given, which is the view
            // of other companies' requests. Owners listing their own requests bypass the status,
            // expiry, visibility and bidding rules below.
            if (!ownerCompanyId.HasValue || ownerCompanyId.Value <= 0)
            {
                if (!transportRequestStatusId.HasValue)
                {
                    // With no status filter, only requests in a default or published status that
                    // have not yet expired are listed. A request whose expiry is now or earlier is
                    // hidden, while one with no expiry date stays visible.
                    query = query.Where(x => (x.TransportRequestStatus.IsDefaultStatus || x.TransportRequestStatus.IsPublished)
                                            && (x.TransportRequestExpireDate > DateTime.Now || x.TransportRequestExpireDate == null));
                }

                // The three visibility options are checked in order and only one applies: isPublic
                // takes precedence over showInvitedRequestsOnly, which takes precedence over
                // invitedCompanyId. With none of them set, public and private requests are both
                // listed.
                if (isPublic.HasValue)
                {
                    query = query.Where(x => x.IsPublic == isPublic);
                }
                else if (showInvitedRequestsOnly)
                {
                    // Invited-only mode needs invitedCompanyId to be set, because its .Value is
                    // read inside the predicate. It keeps requests from other companies that list
                    // this company among their non-deleted invitees, so a company never sees its
                    // own requests in this mode.
                    query = query.Where(x => x.CompanyId != invitedCompanyId.Value && x.TransportRequestInvitees.Where(y => !y.IsDeleted).Select(y => y.InvitedCompanyId).Contains(invitedCompanyId.Value));
                }
                else if (invitedCompanyId.HasValue)
                {
                    // With an invited company and no other visibility option, another company's
                    // request is kept if it is public or if this company holds a non-deleted
                    // invitation to it. Once an invitation is soft-deleted, it no longer exposes a
                    // private request. Distinct is applied after this filter.
                    query = query.Where(x => x.CompanyId != invitedCompanyId.Value && (
                        x.IsPublic
                        || x.TransportRequestInvitees.Where(y => !y.IsDeleted).Select(y => y.InvitedCompanyId)
                            .Contains(invitedCompanyId.Value))).Distinct();
                }

                // The bidding filter concerns invitedCompanyId's own bids. false keeps requests
                // where that company already has a bid whose status is not cancelled; true keeps
                // requests where it has no such bid. For example, company 7 with one live bid on a
                // request sees it under false, and after that bid is cancelled the request appears
                // under true instead.
                if (isBiddable != null)
                {
                    if (isBiddable.Value == false)
                        query = query.Where(x =>
                        x.TransportRequestBiddings.FirstOrDefault(y => y.BiddingCompanyId == invitedCompanyId && !y.TransportRequestBiddingStatus.IsBiddingCancelled) != null);
                    else
                        query = query.Where(x =>
                            x.TransportRequestBiddings.FirstOrDefault(
                                y =>
                                    y.BiddingCompanyId == invitedCompanyId &&
                                    !y.TransportRequestBiddingStatus.IsBiddingCancelled) ==
                            null);
                }
            }

            // These restrictions apply to any caller with a company, owner view included. A
            // company whose category is a broker never sees requests of type YuktaAcentaSevkiyat.
            // A request is also dropped when its owning company's blacklist contains the caller's
            // company. The caller's CompanyCategory and CompanyId are dereferenced here, so both
            // must be set whenever Company is.
            if (currentUser != null && currentUser.Company != null)
            {
                if (currentUser.Company.CompanyCategory.IsBroker)
                {
                    query = query.Where(x => x.TransportRequestTypeId != (int)TransportRequestType.YuktaAcentaSevkiyat);
                }

                query = query.Where(x => !x.Company.CompanyBlackLists.Select(y => y.BlockedCompanyId).Contains(currentUser.CompanyId.Value));
            }

            //ordering
            query = query.OrderByDescending(x => x.TransportRequestCreateDate);

            #endregion finish query

            // The query is ordered newest first by create date before paging. The defaults,
            // pageIndex 0 and pageSize int.MaxValue, ask for every match in one page.
            return new PagedList<TransportRequest>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets temporary TransportRequest(s)
        /// </summary>
        /// <param name="createdFrom">Created From Date</param>
        /// <param name="createdTo">Created To Date</param>
        /// <returns>TransportRequest</returns>
        public IList<TransportRequest> GetTemporaryTransportRequests(DateTime? createdFrom = null, DateTime? createdTo = null)
        {
            // Temporary requests are returned regardless of their deleted flag or whether they
            // have a number. The result is a plain list with no paging, and the date bounds are
            // inclusive. With no bounds, every temporary request is loaded.
            var query = _transportRequestRepository.Table.Where(x => x.IsTemporary);

            if (createdFrom.HasValue)
            {
                query = query.Where(x => x.TransportRequestCreateDate >= createdFrom.Value);
            }

            if (createdTo.HasValue)
            {
                query = query.Where(x => x.TransportRequestCreateDate <= createdTo.Value);
            }

            return query.ToList();
        }

        #endregion TransportRequest

        #region TransportRequestInvitee

        /// <summary>
        /// Inserts TransportRequestInvitee
        /// </summary>
        /// <param name="transportRequestInvitee">TransportRequestInvitee</param>
        public void InsertTransportRequestInvitee(TransportRequestInvitee transportRequestInvitee)
        {
            if (transportRequestInvitee == null)
                throw new ArgumentNullException("transportRequestInvitee");

            // Inserts stamp RecordUpdateDate rather than a creation date. InvitationDate is left
            // to the caller, and GetAllTransportRequestInvitees both filters and sorts by it.
            transportRequestInvitee.RecordUpdateDate = DateTime.Now;

            _transportRequestInviteeRepository.Insert(transportRequestInvitee);

            _cacheManager.RemoveByPattern(TRI_PATTERN_KEY);

            _eventPublisher.EntityInserted(transportRequestInvitee);
        }

        /// <summary>
        /// Updates TransportRequestInvitee
        /// </summary>
        /// <param name="transportRequestInvitee">TransportRequestInvitee</param>
        public void UpdateTransportRequestInvitee(TransportRequestInvitee transportRequestInvitee)
        {
            if (transportRequestInvitee == null)
                throw new ArgumentNullException("transportRequestInvitee");

            transportRequestInvitee.RecordUpdateDate = DateTime.Now;

            _transportRequestInviteeRepository.Update(transportRequestInvitee);

            // Unlike the request methods, the invitee cache is cleared before the event is
            // published. Handlers that read the invitee by id during the event therefore miss the
            // old cached copy.
            _cacheManager.RemoveByPattern(TRI_PATTERN_KEY);

            _eventPublisher.EntityUpdated(transportRequestInvitee);
        }

        /// <summary>
        /// Deletes TransportRequestInvitee
        /// </summary>
        /// <param name="transportRequestInvitee">TransportRequestInvitee</param>
        /// <param name="isHardDelete">isHardDelete</param>
        public void DeleteTransportRequestInvitee(TransportRequestInvitee transportRequestInvitee, bool isHardDelete = false)
        {
            if (transportRequestInvitee == null)
                throw new ArgumentNullException("transportRequestInvitee");

            // A soft delete marks IsDeleted and updates the row without an event. Invitees flagged
            // this way stop granting visibility in GetAllTransportRequests, whose invitee checks
            // skip deleted rows.
            if (!isHardDelete)
            {
                transportRequestInvitee.IsDeleted = true;
                _transportRequestInviteeRepository.Update(transportRequestInvitee);
            }
            else
            {
                _transportRequestInviteeRepository.Delete(transportRequestInvitee);

                _eventPublisher.EntityDeleted(transportRequestInvitee);
            }

            _cacheManager.RemoveByPattern(TRI_PATTERN_KEY);
        }

        /// <summary>
        /// Gets TransportRequestInvitee by TransportRequestInvitee identifier
        /// </summary>
        /// <param name="transportRequestInviteeId">TransportRequestInvitee identifier</param>
        /// <returns>TransportRequestInvitee</returns>
        public TransportRequestInvitee GetTransportRequestInviteeById(int transportRequestInviteeId)
        {
            if (transportRequestInviteeId <= 0)
                return null;

            string key = string.Format(TRI_BY_ID_KEY, transportRequestInviteeId);

            return _cacheManager.Get(key, () =>
            {
                return _transportRequestInviteeRepository.GetById(transportRequestInviteeId);
            });
        }

        /// <summary>
        /// Gets all TransportRequestInvitee(s)
        /// </summary>
        /// <param name="invitedCompanyId">InvitedCompany identifier</param>
        /// <param name="transportRequestId">TransportRequest identifier</param>
        /// <param name="invitedByUserId">InvitedByUser identifier</param>
        /// <param name="showDeleted">Indicates whether to include deleted records</param>
        /// <param name="invitationDateFrom">InvitationDateFrom</param>
        /// <param name="invitationDateTo">InvitationDateTo</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportRequestInvitee</returns>
        public IPagedList<TransportRequestInvitee> GetAllTransportRequestInvitees(int? invitedCompanyId = null,
            int? transportRequestId = null, int? invitedByUserId = null, bool showDeleted = false,
            DateTime? invitationDateFrom = null, DateTime? invitationDateTo = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            #region query

            // Deleted invitees are hidden unless showDeleted is true. Each id filter applies only
            // above zero, and both invitation-date bounds are inclusive. Results come newest
            // invitation first.
            var query = _transportRequestInviteeRepository.Table;

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (invitedCompanyId != null && invitedCompanyId.Value > 0)
                query = query.Where(x => x.InvitedCompanyId == invitedCompanyId.Value);

            if (transportRequestId != null && transportRequestId.Value > 0)
                query = query.Where(x => x.TransportRequestId == transportRequestId.Value);

            if (invitedByUserId != null && invitedByUserId.Value > 0)
                query = query.Where(x => x.InvitedByUserId == invitedByUserId.Value);

            if (invitationDateFrom != null)
                query = query.Where(x => x.InvitationDate >= invitationDateFrom.Value);

            if (invitationDateTo != null)
                query = query.Where(x => x.InvitationDate <= invitationDateTo.Value);

            //ordering
            query = query.OrderByDescending(x => x.InvitationDate);

            #endregion finish query

            return new PagedList<TransportRequestInvitee>(query, pageIndex, pageSize);
        }

        #endregion TransportRequestInvitee

        #region TransportRequestStatus

        /// <summary>
        /// Inserts TransportRequestStatus
        /// </summary>
        /// <param name="transportRequestStatus">TransportRequestStatus</param>
        public void InsertTransportRequestStatus(TransportRequestStatus transportRequestStatus)
        {
            // Status writes set no dates and publish no events; they only persist the change and
            // clear the status cache. GetAllTransportRequests reads IsDefaultStatus and
            // IsPublished from a request's status, so changing those flags changes which requests
            // other companies see.
            if (transportRequestStatus == null)
                throw new ArgumentNullException("transportRequestStatus");


            _transportRequestStatusRepository.Insert(transportRequestStatus);

            _cacheManager.RemoveByPattern(TRS_PATTERN_KEY);
        }

        /// <summary>
        /// Updates TransportRequestStatus
        /// </summary>
        /// <param name="transportRequestStatus">TransportRequestStatus</param>
        public void UpdateTransportRequestStatus(TransportRequestStatus transportRequestStatus)
        {
            if (transportRequestStatus == null)
                throw new ArgumentNullException("transportRequestStatus");

            _transportRequestStatusRepository.Update(transportRequestStatus);

            _cacheManager.RemoveByPattern(TRS_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes TransportRequestStatus
        /// </summary>
        /// <param name="transportRequestStatus">TransportRequestStatus</param>
        public void DeleteTransportRequestStatus(TransportRequestStatus transportRequestStatus)
        {
            if (transportRequestStatus == null)
                throw new ArgumentNullException("transportRequestStatus");

            // Statuses are always hard-deleted; this class has no soft-delete path for them.
            _transportRequestStatusRepository.Delete(transportRequestStatus);

            _cacheManager.RemoveByPattern(TRS_PATTERN_KEY);
        }

        /// <summary>
        /// Gets TransportRequestStatus by TransportRequestStatus identifier
        /// </summary>
        /// <param name="transportRequestStatusId">TransportRequestStatus identifier</param>
        /// <returns>TransportRequestStatus</returns>
        public TransportRequestStatus GetTransportRequestStatusById(int transportRequestStatusId)
        {
            if (transportRequestStatusId <= 0)
                return null;

            string key = string.Format(TRS_BY_ID_KEY, transportRequestStatusId);

            return _cacheManager.Get(key, () =>
            {
                return _transportRequestStatusRepository.GetById(transportRequestStatusId);
            });
        }

        /// <summary>
        /// Gets all TransportRequestStatus(s)
        /// </summary>
        /// <param name="statusDescription">Search status description</param>
        /// <param name="isDefaultStatus">Is Default Status</param>
        /// <param name="isPublished">Is Published</param>
        /// <param name="isCancelled">Is Cancelled</param>
        /// <param name="showActive">Indicates whether to show active records</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportRequestStatus</returns>
        public IPagedList<TransportRequestStatus> GetAllTransportRequestStatus(string statusDescription = null,
            bool? isDefaultStatus = null, bool? isPublished = null, bool? isCancelled = null, bool showActive = true,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            #region query

            // showActive defaults to true, which hides inactive statuses; passing false lists
            // active and inactive ones together. The bool? flags filter only when a value is
            // given. Results are ordered by DisplayOrder, with ties broken by StatusDescription.
            var query = _transportRequestStatusRepository.Table;

            if (showActive)
                query = query.Where(x => x.IsActive);

            if (!string.IsNullOrWhiteSpace(statusDescription))
                query = query.Where(x => x.StatusDescription.Contains(statusDescription));

            if (isDefaultStatus != null)
                query = query.Where(x => x.IsDefaultStatus == isDefaultStatus.Value);

            if (isPublished != null)
                query = query.Where(x => x.IsPublished == isPublished.Value);

            if (isCancelled != null)
                query = query.Where(x => x.IsCancelled == isCancelled.Value);

            //ordering
            query = query.OrderBy(x => x.DisplayOrder).ThenBy(x => x.StatusDescription);

            #endregion finish query

            return new PagedList<TransportRequestStatus>(query, pageIndex, pageSize);
        }

        #endregion TransportRequestStatus

        #region TransportRequestWatchList

        /// <summary>
        /// Inserts TransportRequestWatchList
        /// </summary>
        /// <param name="transportRequestWatchList">TransportRequestWatchList</param>
        public void InsertTransportRequestWatchList(TransportRequestWatchList transportRequestWatchList)
        {
            if (transportRequestWatchList == null)
                throw new ArgumentNullException("transportRequestWatchList");

            // Watch-list inserts set no date; only updates stamp RecordUpdateDate.
            _transportRequestWatchListRepository.Insert(transportRequestWatchList);

            _cacheManager.RemoveByPattern(TRWL_PATTERN_KEY);

            _eventPublisher.EntityInserted(transportRequestWatchList);
        }

        /// <summary>
        /// Updates TransportRequestWatchList
        /// </summary>
        /// <param name="transportRequestWatchList">TransportRequestWatchList</param>
        public void UpdateTransportRequestWatchList(TransportRequestWatchList transportRequestWatchList)
        {
            if (transportRequestWatchList == null)
                throw new ArgumentNullException("transportRequestWatchList");

            transportRequestWatchList.RecordUpdateDate = DateTime.Now;

            _transportRequestWatchListRepository.Update(transportRequestWatchList);

            _cacheManager.RemoveByPattern(TRWL_PATTERN_KEY);

            _eventPublisher.EntityUpdated(transportRequestWatchList);
        }

        /// <summary>
        /// Deletes TransportRequestWatchList
        /// </summary>
        /// <param name="transportRequestWatchList">TransportRequestWatchList</param>
        /// <param name="isHardDelete">isHardDelete</param>
        public void DeleteTransportRequestWatchList(TransportRequestWatchList transportRequestWatchList, bool isHardDelete = false)
        {
            if (transportRequestWatchList == null)
                throw new ArgumentNullException("transportRequestWatchList");

            if (!isHardDelete)
            {
                transportRequestWatchList.IsDeleted = true;
                // A soft delete goes through UpdateTransportRequestWatchList, which stamps
                // RecordUpdateDate, publishes EntityUpdated rather than EntityDeleted, and clears
                // the cache. The cache clear after the branch then runs a second time.
                UpdateTransportRequestWatchList(transportRequestWatchList);
            }
            else
            {
                _transportRequestWatchListRepository.Delete(transportRequestWatchList);

                _eventPublisher.EntityDeleted(transportRequestWatchList);
            }

            _cacheManager.RemoveByPattern(TRWL_PATTERN_KEY);
        }

        /// <summary>
        /// Gets TransportRequestWatchList by TransportRequestWatchList identifier
        /// </summary>
        /// <param name="transportRequestWatchListId">TransportRequestWatchList identifier</param>
        /// <returns>TransportRequestWatchList</returns>
        public TransportRequestWatchList GetTransportRequestWatchListById(int transportRequestWatchListId)
        {
            if (transportRequestWatchListId <= 0)
                return null;

            string key = string.Format(TRWL_BY_ID_KEY, transportRequestWatchListId);

            return _cacheManager.Get(key, () =>
            {
                return _transportRequestWatchListRepository.GetById(transportRequestWatchListId);
            });
        }

        /// <summary>
        /// Gets all TransportRequestWatchListes
        /// </summary>
        /// <param name="companyId">Company identifier</param>
        /// <param name="transportRequestOwnerCompanyId">TransportRequestOwnerCompanyId</param>
        /// <param name="loadingCountryId">LoadingCountryId</param>
        /// <param name="loadingCityId">LoadingCityId</param>
        /// <param name="loadingTownId">LoadingTownId</param>
        /// <param name="transportVehicleTypeId">TransportVehicleTypeId</param>
        /// <param name="showDeleted">Indicates whether to include deleted records</param>
        /// <param name="showActive">Indicates whether to show active records</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportRequestWatchListes</returns>
        public IPagedList<TransportRequestWatchList> GetAllTransportRequestWatchLists(int? companyId = null,
            int? transportRequestOwnerCompanyId = null,
            int? loadingCountryId = null,
            int? loadingCityId = null,
            int? loadingTownId = null,
            int? transportVehicleTypeId = null,
            bool showDeleted = false,
            bool showActive = true,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            #region query

            // By default, deleted lists are excluded, and with showActive true inactive ones are
            // too. Each criterion filters by exact equality, and only when its value is above
            // zero. Results are ordered by CompanyId.
            var query = _transportRequestWatchListRepository.Table;

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (showActive)
                query = query.Where(x => x.IsActive);

            if (companyId != null && companyId.Value > 0)
                query = query.Where(x => x.CompanyId == companyId.Value);

            if (transportRequestOwnerCompanyId != null && transportRequestOwnerCompanyId.Value > 0)
                query = query.Where(x => x.TransportRequestOwnerCompanyId == transportRequestOwnerCompanyId);

            if (loadingCountryId != null && loadingCountryId.Value > 0)
                query = query.Where(x => x.LoadingCountryId == loadingCountryId.Value);

            if (loadingCityId != null && loadingCityId.Value > 0)
                query = query.Where(x => x.LoadingCityId == loadingCityId);

            if (loadingTownId != null && loadingTownId.Value > 0)
                query = query.Where(x => x.LoadingTownId == loadingTownId);

            if (transportVehicleTypeId != null && transportVehicleTypeId.Value > 0)
                query = query.Where(x => x.TransportVehicleTypeId == transportVehicleTypeId);

            //ordering
            query = query.OrderBy(x => x.CompanyId);

            #endregion finish query

            return new PagedList<TransportRequestWatchList>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Search all TransportRequestWatchListes for related transactions
        /// </summary>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportRequestWatchListes</returns>
        public IPagedList<TransportRequestWatchList> SearchAllTransportRequestWatchLists(int? companyId = null,
            int? transportRequestOwnerCompanyId = null,
            int? loadingCountryId = null,
            int? loadingCityId = null,
            int? loadingTownId = null,
            int? transportVehicleTypeId = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            #region query

            // Only active, non-deleted lists are searched. When companyId is above zero, that
            // company's own lists are excluded, so it is matched only against lists of other
            // companies.
            var query = _transportRequestWatchListRepository.Table.Where(x => x.IsActive && !x.IsDeleted);

            if (companyId != null && companyId.Value > 0)
                query = query.Where(x => x.CompanyId != companyId.Value);

            // A list matches if it has no owner company, or if at least one of its criteria is
            // unset or equals the given value, because the terms are joined with OR. For example,
            // a list with owner 5 and country 90, and all else set to other values, matches a
            // search for owner 3 and country 90 through the country term. A list with a null
            // loading country matches every search.
            query = query.Where(x => x.TransportRequestOwnerCompanyId == null ||
                (x.TransportRequestOwnerCompanyId == transportRequestOwnerCompanyId
                || (x.LoadingCountryId == null || x.LoadingCountryId == loadingCountryId)
                || (x.LoadingCityId == null || x.LoadingCityId == loadingCityId)
                || (x.LoadingTownId == null || x.LoadingTownId == loadingTownId)
                || (x.TransportVehicleTypeId == null || x.TransportVehicleTypeId == transportVehicleTypeId)
                ));

            //ordering
            query = query.OrderBy(x => x.Id);

            #endregion finish query

            return new PagedList<TransportRequestWatchList>(query, pageIndex, pageSize);
        }

        #endregion TransportRequestWatchList

        #region TransportRequestFile

        /// <summary>
        /// Inserts TransportRequestFile
        /// </summary>
        /// <param name="transportRequestFile">TransportRequestFile</param>
        public void InsertTransportRequestFile(TransportRequestFile transportRequestFile)
        {
            if (transportRequestFile == null)
                throw new ArgumentNullException("transportRequestFile");

            // UploadedOn is set to local time on insert, overriding any value from the caller.
            // GetAllTransportRequestFiles sorts by it within each file type.
            transportRequestFile.UploadedOn = DateTime.Now;

            _transportRequestFileRepository.Insert(transportRequestFile);

            _eventPublisher.EntityInserted(transportRequestFile);

            _cacheManager.RemoveByPattern(TRF_PATTERN_KEY);
        }

        /// <summary>
        /// Updates TransportRequestFile
        /// </summary>
        /// <param name="transportRequestFile">TransportRequestFile</param>
        public void UpdateTransportRequestFile(TransportRequestFile transportRequestFile)
        {
            if (transportRequestFile == null)
                throw new ArgumentNullException("transportRequestFile");

            _transportRequestFileRepository.Update(transportRequestFile);

            _eventPublisher.EntityUpdated(transportRequestFile);

            _cacheManager.RemoveByPattern(TRF_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes TransportRequestFile
        /// </summary>        
        /// <param name="transportRequestFile">TransportRequestFile</param>
        /// <param name="isHardDelete">isHardDelete</param>
        public void DeleteTransportRequestFile(TransportRequestFile transportRequestFile, bool isHardDelete = false)
        {
            if (transportRequestFile == null)
                throw new ArgumentNullException("transportRequestFile");

            if (!isHardDelete)
            {
                // A soft delete records DeletedDate along with IsDeleted and publishes no event.
                transportRequestFile.IsDeleted = true;
                transportRequestFile.DeletedDate = DateTime.Now;
                _transportRequestFileRepository.Update(transportRequestFile);
            }
            else
            {
                _transportRequestFileRepository.Delete(transportRequestFile);

                _eventPublisher.EntityDeleted(transportRequestFile);

                _cacheManager.RemoveByPattern(TRF_PATTERN_KEY);
            }
        }

        /// <summary>
        /// Gets TransportRequestFile by TransportRequestFile identifier
        /// </summary>        
        /// <param name="transportRequestFileId">TransportRequestFile identifier</param>
        /// <returns>TransportRequestFile</returns>
        public TransportRequestFile GetTransportRequestFileById(int transportRequestFileId)
        {
            if (transportRequestFileId <= 0)
                return null;

            string key = string.Format(TRF_BY_ID_KEY, transportRequestFileId);

            return _cacheManager.Get(key, () =>
            {
                return _transportRequestFileRepository.GetById(transportRequestFileId);
            });
        }

        /// <summary>
        /// Gets all TransportRequestFile(s)
        /// </summary>
        /// <param name="transportRequestId">TransportRequest Id</param>
        /// <param name="showDeleted">Indicates whether to include deleted records</param>
        /// <param name="transportRequestFileTypeId">File Type</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportRequestFile</returns>
        public IPagedList<TransportRequestFile> GetAllTransportRequestFiles(int transportRequestId, bool showDeleted = false, int? transportRequestFileTypeId = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            #region query

            // transportRequestId is required and matched exactly, with no check that it is above
            // zero. The file-type filter has no zero check either, so passing 0 keeps only files
            // with type id 0 rather than turning the filter off. Results are grouped by file type
            // id in ascending order, newest upload first within each type.
            var query = _transportRequestFileRepository.Table.Where(x => x.TransportRequestId == transportRequestId);

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (transportRequestFileTypeId != null && transportRequestFileTypeId.HasValue)
                query = query.Where(x => x.TransportRequestFileTypeId == transportRequestFileTypeId.Value);

            //ordering
            query = query.OrderBy(x => x.TransportRequestFileTypeId).ThenByDescending(x => x.UploadedOn);

            #endregion finish query

            return new PagedList<TransportRequestFile>(query, pageIndex, pageSize);
        }

        #endregion TransportRequestFile

        #region TransportRequestFaq

        /// <summary>
        /// Inserts TransportRequestFaq
        /// </summary>
        /// <param name="transportRequestFaq">TransportRequestFaq</param>
        public void InsertTransportRequestFaq(TransportRequestFaq transportRequestFaq)
        {
            if (transportRequestFaq == null)
                throw new ArgumentNullException("transportRequestFaq");

            // AskedDate is stamped on insert. Nothing in this class sets AnsweredDate, so it has
            // to arrive through an update. Its presence is what GetAllTransportRequestFaqs treats
            // as "answered".
            transportRequestFaq.AskedDate = DateTime.Now;

            _transportRequestFaqRepository.Insert(transportRequestFaq);

            _eventPublisher.EntityInserted(transportRequestFaq);

            _cacheManager.RemoveByPattern(TRFAQ_PATTERN_KEY);
        }

        /// <summary>
        /// Updates TransportRequestFaq
        /// </summary>
        /// <param name="transportRequestFaq">TransportRequestFaq</param>
        public void UpdateTransportRequestFaq(TransportRequestFaq transportRequestFaq)
        {
            if (transportRequestFaq == null)
                throw new ArgumentNullException("transportRequestFaq");

            // UpdatedOn is stamped on both update and soft delete, so it always holds the time of
            // the latest change.
            transportRequestFaq.UpdatedOn = DateTime.Now;

            _transportRequestFaqRepository.Update(transportRequestFaq);

            _eventPublisher.EntityUpdated(transportRequestFaq);

            _cacheManager.RemoveByPattern(TRFAQ_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes TransportRequestFaq
        /// </summary>        
        /// <param name="transportRequestFaq">TransportRequestFaq</param>
        /// <param name="isHardDelete">isHardDelete</param>
        public void DeleteTransportRequestFaq(TransportRequestFaq transportRequestFaq, bool isHardDelete = false)
        {
            if (transportRequestFaq == null)
                throw new ArgumentNullException("transportRequestFaq");

            if (!isHardDelete)
            {
                transportRequestFaq.IsDeleted = true;
                transportRequestFaq.UpdatedOn = DateTime.Now;
                _transportRequestFaqRepository.Update(transportRequestFaq);
            }
            else
            {
                _transportRequestFaqRepository.Delete(transportRequestFaq);

                _eventPublisher.EntityDeleted(transportRequestFaq);

                _cacheManager.RemoveByPattern(TRFAQ_PATTERN_KEY);
            }
        }

        /// <summary>
        /// Gets TransportRequestFaq by TransportRequestFaq identifier
        /// </summary>        
        /// <param name="transportRequestFaqId">TransportRequestFaq identifier</param>
        /// <returns>TransportRequestFaq</returns>
        public TransportRequestFaq GetTransportRequestFaqById(int transportRequestFaqId)
        {
            if (transportRequestFaqId <= 0)
                return null;

            string key = string.Format(TRFAQ_BY_ID_KEY, transportRequestFaqId);

            return _cacheManager.Get(key, () =>
            {
                return _transportRequestFaqRepository.GetById(transportRequestFaqId);
            });
        }

        /// <summary>
        /// Retrieve all transport faqs
        /// </summary>
        /// <param name="transportRequestId"></param>
        /// <param name="currentUserId"></param>
        /// <param name="showDeleted"></param>
        /// <param name="showUnanswered"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IPagedList<TransportRequestFaq> GetAllTransportRequestFaqs(int transportRequestId, int currentUserId, bool showDeleted = false, bool? showUnanswered = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The request is read through the cached GetTransportRequestById to find its owning
            // user. The id must refer to an existing request; a null result, such as for id 0,
            // makes the entity.UserId read below throw NullReferenceException.
            var entity = GetTransportRequestById(transportRequestId);
            var query = _transportRequestFaqRepository.Table.Where(x => x.TransportRequestId == transportRequestId);

            // The request's owning user sees every question. Anyone else sees only the questions
            // they asked plus all answered ones, so other users' unanswered questions stay hidden.
            // For example, owner user 4 sees everything, while user 9 sees their own pending
            // question and every answered one.
            if (entity.UserId != currentUserId)
            {
                query = query.Where(x => x.AskedByUserId == currentUserId
                || x.AnsweredDate != null);
            }

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            // showUnanswered is compared against the answered state: true keeps rows with no
            // AnsweredDate, false keeps answered rows, and null keeps both.
            if (showUnanswered != null)
                query = query.Where(x => (x.AnsweredDate != null) == !showUnanswered.Value);

            //ordering
            query = query.OrderByDescending(x => x.AnsweredDate).ThenByDescending(x => x.AskedDate);

            // Ordering puts the most recent answers first. Ties, including between unanswered rows
            // that have no AnsweredDate, are broken by newest AskedDate.
            return new PagedList<TransportRequestFaq>(query, pageIndex, pageSize);
        }

        #endregion TransportRequestFaq

        #region TransportRequestFileType

        /// <summary>
        /// Inserts TransportRequestFileType
        /// </summary>
        /// <param name="transportRequestFileType">TransportRequestFileType</param>
        public void InsertTransportRequestFileType(TransportRequestFileType transportRequestFileType)
        {
            if (transportRequestFileType == null)
                throw new ArgumentNullException("transportRequestFileType");

            // File types stamp CreatedOn on insert and UpdatedOn on update, publish no events, and
            // are only ever hard-deleted.
            transportRequestFileType.CreatedOn = DateTime.Now;

            _transportRequestFileTypeRepository.Insert(transportRequestFileType);

            _cacheManager.RemoveByPattern(TRFT_PATTERN_KEY);
        }

        /// <summary>
        /// Updates TransportRequestFileType
        /// </summary>
        /// <param name="transportRequestFileType">TransportRequestFileType</param>
        public void UpdateTransportRequestFileType(TransportRequestFileType transportRequestFileType)
        {
            if (transportRequestFileType == null)
                throw new ArgumentNullException("transportRequestFileType");

            transportRequestFileType.UpdatedOn = DateTime.Now;

            _transportRequestFileTypeRepository.Update(transportRequestFileType);

            _cacheManager.RemoveByPattern(TRFT_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes TransportRequestFileType
        /// </summary>        
        /// <param name="transportRequestFileType">TransportRequestFileType</param>
        public void DeleteTransportRequestFileType(TransportRequestFileType transportRequestFileType)
        {
            if (transportRequestFileType == null)
                throw new ArgumentNullException("transportRequestFileType");

            _transportRequestFileTypeRepository.Delete(transportRequestFileType);

            _cacheManager.RemoveByPattern(TRFT_PATTERN_KEY);
        }

        /// <summary>
        /// Gets TransportRequestFileType by TransportRequestFileType identifier
        /// </summary>        
        /// <param name="transportRequestFileTypeId">TransportRequestFileType identifier</param>
        /// <returns>TransportRequestFileType</returns>
        public TransportRequestFileType GetTransportRequestFileTypeById(int transportRequestFileTypeId)
        {
            if (transportRequestFileTypeId <= 0)
                return null;

            string key = string.Format(TRFT_BY_ID_KEY, transportRequestFileTypeId);

            return _cacheManager.Get(key, () =>
            {
                return _transportRequestFileTypeRepository.GetById(transportRequestFileTypeId);
            });
        }

        /// <summary>
        /// Gets all TransportRequestFileType(s)
        /// </summary>
        /// <param name="fileTypeDescription">Search file type description</param>
        /// <param name="showActive">Indicates whether to show active records</param>
        /// <param name="isOfferTemplate">Is Offer Template</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>TransportRequestFileType</returns>
        public IPagedList<TransportRequestFileType> GetAllTransportRequestFileTypes(string fileTypeDescription = null, bool showActive = true, bool? isOfferTemplate = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            #region query

            // Only active file types are returned by default. The description is a substring
            // match, and isOfferTemplate filters only when a value is given. Results are ordered
            // by FileTypeDescription.
            var query = _transportRequestFileTypeRepository.Table;

            if (showActive)
                query = query.Where(x => x.IsActive);

            if (!string.IsNullOrWhiteSpace(fileTypeDescription))
                query = query.Where(x => x.FileTypeDescription.Contains(fileTypeDescription));

            if (isOfferTemplate != null)
                query = query.Where(x => x.IsOfferTemplate == isOfferTemplate.Value);

            //ordering
            query = query.OrderBy(x => x.FileTypeDescription);

            #endregion finish query

            return new PagedList<TransportRequestFileType>(query, pageIndex, pageSize);
        }

        #endregion TransportRequestFileType

        #endregion Methods
    }
}
