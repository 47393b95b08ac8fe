using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Membership;
using System;
using System.Linq;
using CaldeTec.Core;
using System.Data.Common;
using System.Data;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Data;
using CaldeTec.Services.Events;
using CaldeTec.Core.Caching;
using System.Linq.Dynamic;

namespace CaldeTec.Services.Membership
{
    /// <summary>
    /// Service class for membership packages and user credit transactions
    /// </summary>
    public class MembershipService : IMembershipService
    {
        #region Fields

        private const string MEMBERSHIP_PACKAGE_BY_ID_KEY = "TMS.MembershipPackage.id-{0}";
        private const string MEMBERSHIP_PACKAGE_PATTERN_KEY = "TMS.MembershipPackage.";

        private const string UCT_BY_ID_KEY = "TMS.UserCreditTransaction.id-{0}";
        private const string UCT_PATTERN_KEY = "TMS.UserCreditTransaction.";

        private readonly IRepository<MembershipPackage> _membershipPackageRepository;
        private readonly IRepository<UserCreditTransaction> _userCreditTransactionRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;
        private readonly CommonSettings _commonSettings;
        private readonly IDataProvider _dataProvider;
        private readonly IDbContext _dbContext;
        private readonly IWorkContext _workContext;
        #endregion

        #region Ctor

        public MembershipService(IRepository<MembershipPackage> membershipPackageRepository,
            IRepository<UserCreditTransaction> userCreditTransactionRepository,
            ICacheManager cacheManager,
            IEventPublisher eventPublisher,
            CommonSettings commonSettings,
            IDataProvider dataProvider,
            IDbContext dbContext,
            IWorkContext workContext)
        {
            _membershipPackageRepository = membershipPackageRepository;
            _userCreditTransactionRepository = userCreditTransactionRepository;
            _cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
            _commonSettings = commonSettings;
            _dataProvider = dataProvider;
            _dbContext = dbContext;
            _workContext = workContext;
        }

        #endregion 

        #region  Methods Membership Packages 

        /// <summary>
        /// Insert a membership package
        /// </summary>
        /// <param name="membershipPackage">Membership package</param>
        public void InsertMembershipPackage(MembershipPackage membershipPackage)
        {
            if (membershipPackage == null)
            {
                throw new ArgumentNullException(nameof(membershipPackage));
            }


            // CreatedOn takes local server time, not UTC; date filters on stored values must use
            // the same clock.
            membershipPackage.CreatedOn = DateTime.Now;

            _membershipPackageRepository.Insert(membershipPackage);

            // Removing by prefix drops every cached package key, including the per-id entries
            // built from MEMBERSHIP_PACKAGE_BY_ID_KEY. A later GetMembershipPackageById therefore
            // reads the row again. Package changes raise no entity events, unlike credit
            // transactions.
            _cacheManager.RemoveByPattern(MEMBERSHIP_PACKAGE_PATTERN_KEY);
        }

        /// <summary>
        /// Updates a membership package
        /// </summary>
        /// <param name="membershipPackage">Membership package</param>
        public void UpdateMembershipPackage(MembershipPackage membershipPackage)
        {
            if (membershipPackage == null)
            {
                throw new ArgumentNullException(nameof(membershipPackage));
            }

            membershipPackage.UpdatedOn = DateTime.Now;

            _membershipPackageRepository.Update(membershipPackage);

            _cacheManager.RemoveByPattern(MEMBERSHIP_PACKAGE_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes a membership package
        /// </summary>
        /// <param name="membershipPackage">Membership package</param>
        public void DeleteMembershipPackage(MembershipPackage membershipPackage)
        {
            if (membershipPackage == null)
            {
                throw new ArgumentNullException(nameof(membershipPackage));
            }

            _membershipPackageRepository.Delete(membershipPackage);

            _cacheManager.RemoveByPattern(MEMBERSHIP_PACKAGE_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a membership package by identifier
        /// </summary>
        /// <param name="membershipPackageId">Membership package identifier</param>
        /// <returns>MembershipPackage</returns>
        public MembershipPackage GetMembershipPackageById(int membershipPackageId)
        {
            // Ids of zero or below return null without touching the cache or the store.
            if (membershipPackageId <= 0)
                return null;

            string key = string.Format(MEMBERSHIP_PACKAGE_BY_ID_KEY, membershipPackageId);

            // The loader result is cached under a per-id key and stays there until a write in this
            // service clears the prefix. Changes made through the repository elsewhere are not
            // seen until then.
            return _cacheManager.Get(key, () => _membershipPackageRepository.GetById(membershipPackageId));
        }

        /// <summary>
        /// Gets all membership packages (returned as IPagedList).
        /// </summary>
        /// <param name="packageName">Package name</param>
        /// <param name="packageDescription">Package description</param>
        /// <param name="packagePriceFrom">Start price to filter membership package</param>
        /// <param name="packagePriceTo">End price to filter membership package</param>
        /// <param name="priceCurrencyId">Selected price currency id</param>
        /// <param name="creditsCountFrom">Start credit count to filter membership package</param>
        /// <param name="creditsCountTo">End credit count to filter membership package</param>
        /// <param name="isRecommended">True if the membership package is recommended; otherwise false or null if do not need to check</param>
        /// <param name="isSpecialPackage">True if the membership package is a special package; otherwise false or null if do not need to check</param>
        /// <param name="showActiveOnly">Whether to show active only membership packages</param>
        /// <param name="sortColumn">Column to sort by</param>
        /// <param name="sortDirection">Sort direction</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>MembershipPackage collection (IPagedList)</returns>
        public IPagedList<MembershipPackage> GetAllMembershipPackages(
            string packageName = null,
            string packageDescription = null,
            decimal? packagePriceFrom = null,
            decimal? packagePriceTo = null,
            int? priceCurrencyId = null,
            int? creditsCountFrom = null,
            int? creditsCountTo = null,
            bool? isRecommended = null,
            bool? isSpecialPackage = null,
            bool showActiveOnly = true,
            string sortColumn = null,
            int sortDirection = 0,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // Soft-deleted packages are always excluded here, unlike the transaction lists, which
            // take a showDeleted switch.
            var query = _membershipPackageRepository.Table
                .Where(x => !x.IsDeleted);

            if (showActiveOnly)
            {
                query = query.Where(x => x.IsActive);
            }

            // Whitespace-only text counts as no filter. Contains is translated by the provider
            // into a substring match.
            if (!string.IsNullOrWhiteSpace(packageName))
            {
                query = query.Where(x => x.PackageName.Contains(packageName));
            }

            if (!string.IsNullOrWhiteSpace(packageDescription))
            {
                query = query.Where(x => x.PackageDescription.Contains(packageDescription));
            }

            // Both bounds are inclusive, so from 10 to 20 keeps prices 10 and 20. If from is
            // greater than to, the page comes back empty.
            if (packagePriceFrom.HasValue)
                query = query.Where(x => x.PackagePrice >= packagePriceFrom.Value);

            if (packagePriceTo.HasValue)
                query = query.Where(x => x.PackagePrice <= packagePriceTo.Value);

            if (priceCurrencyId.HasValue)
            {
                query = query.Where(x => x.PriceCurrencyId == priceCurrencyId);
            }

            if (creditsCountFrom.HasValue)
            {
                query = query.Where(x => x.CreditsCount >= creditsCountFrom.Value);
            }

            if (creditsCountTo.HasValue)
            {
                query = query.Where(x => x.CreditsCount <= creditsCountTo.Value);
            }

            if (isRecommended.HasValue)
            {
                query = query.Where(x => x.IsRecommended == isRecommended.Value);
            }

            if (isSpecialPackage.HasValue)
            {
                query = query.Where(x => x.IsSpecialPackage == isSpecialPackage.Value);
            }

            if (!string.IsNullOrWhiteSpace(sortColumn))
            {
                switch (sortDirection)
                {
                    case 1:
                        // The sort column is parsed as a System.Linq.Dynamic expression and must
                        // name a member of MembershipPackage; an unknown name throws when the
                        // query is built. Only 1 means descending, and every other value falls
                        // through to ascending.
                        query = query.OrderBy($"{sortColumn} DESC");
                        break;
                    case 0:
                    default:
                        query = query.OrderBy(sortColumn);
                        break;
                }
            }
            else
            {
                // A definite order is set even when no sort column is given, because PagedList
                // paging needs an ordered query under Entity Framework.
                query = query.OrderBy(x => x.PackagePrice);
            }

            // The defaults page 0 and int.MaxValue return every matching row on a single page.
            return new PagedList<MembershipPackage>(query, pageIndex, pageSize);
        }

        public int SetRecommendedMembershipPackage(int recommendedPackageId)
        {
            // Two paths: a stored procedure when settings allow it and the data provider supports
            // it, otherwise an in-memory loop over the repository. The stored procedure path
            // returns whatever count the procedure writes to its output parameter. The fallback
            // returns the number of packages other than the given one.
            if (_commonSettings.UseStoredProceduresIfSupported && _dataProvider.StoredProceduredSupported)
            {
                var packageId = _dataProvider.GetParameter();
                packageId.ParameterName = "packageId";
                packageId.DbType = DbType.Int32;
                packageId.Value = recommendedPackageId;

                var currentUserId = _dataProvider.GetParameter();
                currentUserId.ParameterName = "currentUserId";
                currentUserId.DbType = DbType.Int32;
                // CurrentUser is dereferenced directly, so this needs a signed-in user in the work
                // context or it throws.
                currentUserId.Value = _workContext.CurrentUser.Id;

                var totalRecords = _dataProvider.GetParameter();
                totalRecords.ParameterName = "totalRecords";
                totalRecords.DbType = DbType.Int32;
                totalRecords.Direction = ParameterDirection.Output;

                //invoke stored procedure
                _dbContext.ExecuteSqlCommand(
                    "EXEC [SP_SetRecommendedMembershipPackage] @packageId, @currentUserId, @totalRecords",
                    false, 600, packageId, currentUserId, totalRecords);

                // The output parameter can come back as DBNull or null when the procedure sets
                // nothing, so both are mapped to 0 before conversion. Without this check
                // Convert.ToInt32 would fail on DBNull.
                if (totalRecords.Value == DBNull.Value || totalRecords.Value == null)
                    return 0;

                var resultValue = Convert.ToInt32(totalRecords.Value);

                return resultValue;
            }
            else
            {
                // The fallback never sets IsRecommended on the package passed in; it only clears
                // the flag on every other package. That includes soft-deleted and inactive rows,
                // because the query does not filter on IsDeleted or IsActive. An id of 0 or one
                // that matches no row therefore clears the flag on every package.
                var query = _membershipPackageRepository.Table.Where(x => x.Id != recommendedPackageId);

                foreach (var item in query.ToList())
                {
                    item.IsRecommended = false;
                    item.LastUpdatedByUserId = _workContext.CurrentUser.Id;
                    // Each call stamps UpdatedOn, saves the row and clears every package cache key
                    // on its own. With 10 other packages that means 10 saves and 10 cache clears.
                    UpdateMembershipPackage(item);
                }

                // Count() runs the query again against the store rather than counting the rows
                // updated above. The result is the number of rows whose Id differs from
                // recommendedPackageId.
                return query.Count();
            }

        }

        #endregion 

        #region Methods User Credit Transaction

        /// <summary>
        /// Insert a user credit transaction
        /// </summary>
        /// <param name="userCreditTransaction">User credit transaction</param>
        public void InsertUserCreditTransaction(UserCreditTransaction userCreditTransaction)
        {
            if (userCreditTransaction == null)
            {
                throw new ArgumentNullException(nameof(userCreditTransaction));
            }

            userCreditTransaction.CreatedOn = DateTime.Now;

            _userCreditTransactionRepository.Insert(userCreditTransaction);

            //event notification
            _eventPublisher.EntityInserted(userCreditTransaction);
            // The event is published before the cache is cleared, so a handler that reads through
            // this service can still get the old cached entry.
            _cacheManager.RemoveByPattern(UCT_PATTERN_KEY);
        }

        /// <summary>
        /// Updates a user credit transaction
        /// </summary>
        /// <param name="userCreditTransaction">User credit transaction</param>
        public void UpdateUserCreditTransaction(UserCreditTransaction userCreditTransaction)
        {
            if (userCreditTransaction == null)
            {
                throw new ArgumentNullException(nameof(userCreditTransaction));
            }

            // UpdatedOn is not stamped here, unlike UpdateMembershipPackage.
            _userCreditTransactionRepository.Update(userCreditTransaction);

            //event notification
            _eventPublisher.EntityUpdated(userCreditTransaction);
            _cacheManager.RemoveByPattern(UCT_PATTERN_KEY);
        }

        /// <summary>
        /// Delete a user credit transaction
        /// </summary>
        /// <param name="userCreditTransaction">User credit transaction</param>
        /// <param name="isHardDelete">True if hard delete</param>
        public void DeleteUserCreditTransaction(UserCreditTransaction userCreditTransaction, bool isHardDelete = false)
        {
            if (userCreditTransaction == null)
            {
                throw new ArgumentNullException(nameof(userCreditTransaction));
            }

            //soft delete
            if (!isHardDelete)
            {
                // A soft delete goes through UpdateUserCreditTransaction, so it raises an
                // EntityUpdated event, not EntityDeleted, and it clears the cache twice.
                userCreditTransaction.IsDeleted = true;
                UpdateUserCreditTransaction(userCreditTransaction);
            }
            else //hard delete
            {
                // Only a hard delete raises EntityDeleted.
                _userCreditTransactionRepository.Delete(userCreditTransaction);

                //event notification
                _eventPublisher.EntityDeleted(userCreditTransaction);
            }

            _cacheManager.RemoveByPattern(UCT_PATTERN_KEY);
        }

        /// <summary>
        /// Gets a user credit transaction by identifier
        /// </summary>
        /// <param name="userCreditTransactionId">User credit transaction identifier</param>
        /// <returns>UserCreditTransaction</returns>
        public UserCreditTransaction GetUserCreditTransactionById(int userCreditTransactionId)
        {
            if (userCreditTransactionId <= 0)
                return null;

            string key = string.Format(UCT_BY_ID_KEY, userCreditTransactionId);

            return _cacheManager.Get(key, () => _userCreditTransactionRepository.GetById(userCreditTransactionId));
        }

        /// <summary>
        /// Gets all user credit transactions (returned as IPagedList).
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <param name="createdOnFrom">Created date from; null to load all records</param>
        /// <param name="createdOnTo">Created date to; null to load all records</param>
        /// <param name="description">Description</param>
        /// <param name="isApproved">True if the user credit transaction is approved; otherwise false or null if do not need to check</param>
        /// <param name="showDeleted">Showw deleted records</param>
        /// <param name="dateValidUntilFrom">Date valid until from</param>
        /// <param name="dateValidUntilTo">Date valid until to</param>
        /// <param name="sortColumn">Column to sort by</param>
        /// <param name="sortDirection">Sort direction</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>UserCreditTransaction collection (IPagedList)</returns>
        public IPagedList<UserCreditTransaction> GetAllUserCreditTransactions(
            int? userId = null,
            DateTime? createdOnFrom = null,
            DateTime? createdOnTo = null,
            string description = null,
            bool? isApproved = null,
            bool showDeleted = false,
            DateTime? dateValidUntilFrom = null,
            DateTime? dateValidUntilTo = null,
            string sortColumn = null,
            int sortDirection = 0,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // The transaction lists include deleted rows when showDeleted is true. The membership
            // package list has no such switch.
            var query = _userCreditTransactionRepository.Table;

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            // A userId of zero or below is treated as no filter, so every user's transactions are
            // returned.
            if (userId.HasValue && userId.Value > 0)
            {
                query = query.Where(x => x.UserId == userId.Value);
            }

            if (createdOnFrom.HasValue)
            {
                // CreatedOn bounds are inclusive and compare full date-times. A createdOnTo of
                // midnight therefore leaves out the rest of that day.
                query = query.Where(x => x.CreatedOn >= createdOnFrom.Value);
            }

            if (createdOnTo.HasValue)
            {
                query = query.Where(x => x.CreatedOn <= createdOnTo.Value);
            }

            if (!string.IsNullOrWhiteSpace(description))
            {
                query = query.Where(x => x.Description.Contains(description));
            }

            if (isApproved.HasValue)
            {
                query = query.Where(x => x.IsApproved == isApproved.Value);
            }

            if (dateValidUntilFrom.HasValue)
            {
                // The nullable comparison is used as is: rows with no DateValidUntil drop out
                // whenever either bound is given.
                query = query.Where(x => x.DateValidUntil >= dateValidUntilFrom);
            }

            if (dateValidUntilTo.HasValue)
            {
                query = query.Where(x => x.DateValidUntil <= dateValidUntilTo);
            }

            if (!string.IsNullOrWhiteSpace(sortColumn))
            {
                switch (sortDirection)
                {
                    case 1:
                        // As in the package list, the column name goes into a dynamic expression
                        // and must name a member of UserCreditTransaction; only 1 sorts
                        // descending.
                        query = query.OrderBy($"{sortColumn} DESC");
                        break;
                    case 0:
                    default:
                        query = query.OrderBy(sortColumn);
                        break;
                }
            }
            else
            {
                // The newest transactions come first by default, so a page is stable only while no
                // new rows arrive.
                query = query.OrderByDescending(x => x.CreatedOn);
            }

            return new PagedList<UserCreditTransaction>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets all user credit transactions (returned as IPagedList).
        /// </summary>
        /// <param name="companyId">Company identifier</param>
        /// <param name="createdOnFrom">Created date from; null to load all records</param>
        /// <param name="createdOnTo">Created date to; null to load all records</param>
        /// <param name="description">Description</param>
        /// <param name="isApproved">True if the user credit transaction is approved; otherwise false or null if do not need to check</param>
        /// <param name="showDeleted">Showw deleted records</param>
        /// <param name="dateValidUntilFrom">Date valid until from</param>
        /// <param name="dateValidUntilTo">Date valid until to</param>
        /// <param name="sortColumn">Column to sort by</param>
        /// <param name="sortDirection">Sort direction</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>UserCreditTransaction collection (IPagedList)</returns>
        public IPagedList<UserCreditTransaction> GetAllUserCreditTransactionsByCompany(int companyId,
            DateTime? createdOnFrom = null,
            DateTime? createdOnTo = null,
            string description = null,
            bool? isApproved = null,
            bool showDeleted = false,
            DateTime? dateValidUntilFrom = null,
            DateTime? dateValidUntilTo = null,
            string sortColumn = null,
            int sortDirection = 0,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            // The company filter goes through the User navigation, so transactions whose user lies
            // in another company are left out. No check is made on companyId; 0 or a negative
            // value just matches whatever rows carry that CompanyId.
            var query = _userCreditTransactionRepository.Table.Where(x => x.User.CompanyId == companyId);

            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            if (createdOnFrom.HasValue)
            {
                query = query.Where(x => x.CreatedOn >= createdOnFrom.Value);
            }

            if (createdOnTo.HasValue)
            {
                query = query.Where(x => x.CreatedOn <= createdOnTo.Value);
            }

            if (!string.IsNullOrWhiteSpace(description))
            {
                query = query.Where(x => x.Description.Contains(description));
            }

            if (isApproved.HasValue)
            {
                query = query.Where(x => x.IsApproved == isApproved.Value);
            }

            if (dateValidUntilFrom.HasValue)
            {
                query = query.Where(x => x.DateValidUntil >= dateValidUntilFrom);
            }

            if (dateValidUntilTo.HasValue)
            {
                query = query.Where(x => x.DateValidUntil <= dateValidUntilTo);
            }

            if (!string.IsNullOrWhiteSpace(sortColumn))
            {
                switch (sortDirection)
                {
                    case 1:
                        query = query.OrderBy($"{sortColumn} DESC");
                        break;
                    case 0:
                    default:
                        query = query.OrderBy(sortColumn);
                        break;
                }
            }
            else
            {
                query = query.OrderByDescending(x => x.CreatedOn);
            }

            return new PagedList<UserCreditTransaction>(query, pageIndex, pageSize);
        }
        #endregion 
    }
}
