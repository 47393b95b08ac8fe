/*
 * Records user actions as ActivityLog rows tied to an ActivityLogType found by system keyword, and
 * manages those types. Logging an action needs a user first, then a type. The keyword is looked up
 * in the database and, failing that, in the public static fields of SystemActivityLogTypes, from
 * which a type row is created on first use. An unknown or disabled type makes InsertActivity
 * return null without writing. Type changes clear cached entries under the shared prefix, while
 * the reads shown here go straight to the repositories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Services.Logging
{
    /// <summary>
    /// User activity service: ActivityLog rows of the ActivityLogType named by a system keyword
    /// </summary>
    public partial class UserActivityService : IUserActivityService
    {
        #region Constants

        private const string ACTIVITYTYPE_ALL_KEY = "TMS.activitytype.all";
        /// <summary>
        /// RemoveByPattern with this prefix clears every cached entry whose key starts with it,
        /// ACTIVITYTYPE_ALL_KEY included.
        /// </summary>
        private const string ACTIVITYTYPE_PATTERN_KEY = "TMS.activitytype.";

        #endregion

        #region Fields

        private readonly IRepository<ActivityLog> _activityLogRepository;
        private readonly IRepository<ActivityLogType> _activityLogTypeRepository;
        private readonly IWorkContext _workContext;
        private readonly ICacheManager _cacheManager;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public UserActivityService(IRepository<ActivityLog> activityLogRepository,
            IRepository<ActivityLogType> activityLogTypeRepository,
            IWorkContext workContext,
            ICacheManager cacheManager)
        {
            this._activityLogRepository = activityLogRepository;
            this._activityLogTypeRepository = activityLogTypeRepository;
            this._workContext = workContext;
            this._cacheManager = cacheManager;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// The activity type of a keyword; one that has no row yet is added from SystemActivityLogTypes
        /// </summary>
        protected virtual ActivityLogType GetActivityTypeByKeyword(string systemKeyword)
        {
            // The database row wins: once a row exists for a keyword, its own Name and Enabled
            // values are used, whatever SystemActivityLogTypes holds.
            var activityType = _activityLogTypeRepository.Table.FirstOrDefault(at => at.SystemKeyword == systemKeyword);
            if (activityType != null)
                return activityType;

            // Reflection reads every public static field; values that are not an ActivityLogType
            // become null through the as cast and are skipped.
            var known = typeof(SystemActivityLogTypes).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(f => f.GetValue(null) as ActivityLogType)
                .FirstOrDefault(at => at != null && at.SystemKeyword == systemKeyword);
            if (known == null)
                return null;

            // A new instance is inserted instead of the static one, so the shared definition in
            // SystemActivityLogTypes is never handed to the repository; only keyword, name and
            // enabled flag are copied.
            activityType = new ActivityLogType { SystemKeyword = known.SystemKeyword, Name = known.Name, Enabled = known.Enabled };
            InsertActivityType(activityType);
            return activityType;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts an activity log type item
        /// </summary>
        public virtual void InsertActivityType(ActivityLogType activityLogType)
        {
            if (activityLogType == null)
                throw new ArgumentNullException("activityLogType");

            _activityLogTypeRepository.Insert(activityLogType);
            _cacheManager.RemoveByPattern(ACTIVITYTYPE_PATTERN_KEY);
        }

        /// <summary>
        /// Updates an activity log type item
        /// </summary>
        public virtual void UpdateActivityType(ActivityLogType activityLogType)
        {
            if (activityLogType == null)
                throw new ArgumentNullException("activityLogType");

            _activityLogTypeRepository.Update(activityLogType);
            _cacheManager.RemoveByPattern(ACTIVITYTYPE_PATTERN_KEY);
        }

        /// <summary>
        /// Deletes an activity log type item
        /// </summary>
        public virtual void DeleteActivityType(ActivityLogType activityLogType)
        {
            if (activityLogType == null)
                throw new ArgumentNullException("activityLogType");

            _activityLogTypeRepository.Delete(activityLogType);
            _cacheManager.RemoveByPattern(ACTIVITYTYPE_PATTERN_KEY);
        }

        /// <summary>
        /// Gets an activity log type item
        /// </summary>
        public virtual ActivityLogType GetActivityTypeById(int activityLogTypeId)
        {
            // Id 0 returns null without a query; any other id goes to the repository uncached.
            if (activityLogTypeId == 0)
                return null;

            return _activityLogTypeRepository.GetById(activityLogTypeId);
        }

        /// <summary>
        /// Gets all activity log type items
        /// </summary>
        public virtual IList<ActivityLogType> GetAllActivityTypes()
        {
            // Read from the repository on every call and sorted by Name.
            return _activityLogTypeRepository.Table.OrderBy(at => at.Name).ToList();
        }

        /// <summary>
        /// Inserts an activity log item for the current user
        /// </summary>
        public virtual ActivityLog InsertActivity(string systemKeyword, string comment, params object[] commentParams)
        {
            // The current user comes from IWorkContext; when it is null, the overload below logs
            // nothing.
            return InsertActivity(systemKeyword, comment, _workContext.CurrentUser, commentParams);
        }

        /// <summary>
        /// Inserts an activity log item; a disabled or unknown type, or no user, logs nothing
        /// </summary>
        public virtual ActivityLog InsertActivity(string systemKeyword, string comment, User user, params object[] commentParams)
        {
            // Checked before the type lookup, so a call without a user never creates a type row
            // from SystemActivityLogTypes.
            if (user == null)
                return null;

            var activityType = GetActivityTypeByKeyword(systemKeyword);
            if (activityType == null || !activityType.Enabled)
                return null;

            // string.Format runs only when parameters are given, so braces in a comment without
            // parameters stay literal. "Edited {0}" with 7 gives "Edited 7", and a placeholder
            // with no matching parameter throws FormatException. The result is then cut to at most
            // 4000 characters.
            comment = CommonHelper.EnsureNotNull(comment);
            if (commentParams != null && commentParams.Length > 0)
                comment = string.Format(comment, commentParams);
            comment = CommonHelper.EnsureMaximumLength(comment, 4000);

            var activity = new ActivityLog
            {
                ActivityLogTypeId = activityType.Id,
                UserId = user.Id,
                Comment = comment,
                CreatedOn = DateTime.Now
            };

            _activityLogRepository.Insert(activity);

            return activity;
        }

        /// <summary>
        /// Deletes an activity log item
        /// </summary>
        public virtual void DeleteActivity(ActivityLog activityLog)
        {
            if (activityLog == null)
                throw new ArgumentNullException("activityLog");

            _activityLogRepository.Delete(activityLog);
        }

        /// <summary>
        /// Gets an activity log item
        /// </summary>
        public virtual ActivityLog GetActivityById(int activityLogId)
        {
            if (activityLogId == 0)
                return null;

            return _activityLogRepository.GetById(activityLogId);
        }

        /// <summary>
        /// Gets all activity log items
        /// </summary>
        public virtual IPagedList<ActivityLog> GetAllActivities(DateTime? createdOnFrom = null, DateTime? createdOnTo = null,
            int? userId = null, int activityLogTypeId = 0, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _activityLogRepository.Table;
            // Both date bounds are inclusive; an activityLogTypeId of 0 or below, or a null
            // userId, means no filter on that column.
            if (createdOnFrom.HasValue)
                query = query.Where(al => createdOnFrom.Value <= al.CreatedOn);
            if (createdOnTo.HasValue)
                query = query.Where(al => createdOnTo.Value >= al.CreatedOn);
            if (activityLogTypeId > 0)
                query = query.Where(al => activityLogTypeId == al.ActivityLogTypeId);
            if (userId.HasValue)
                query = query.Where(al => userId.Value == al.UserId);

            // Newest first by CreatedOn, before paging.
            query = query.OrderByDescending(al => al.CreatedOn);

            return new PagedList<ActivityLog>(query, pageIndex, pageSize);
        }

        /// <summary>
        /// Clears the activity log
        /// </summary>
        public virtual void ClearAllActivities()
        {
            // Every row is loaded into memory, then handed to the repository's list Delete in a
            // single call.
            var activityLogs = _activityLogRepository.Table.ToList();
            _activityLogRepository.Delete(activityLogs);
        }

        #endregion
    }
}
