/*
 * Declares management of activity log types and of the activity log entries recorded against them.
 * Entries can be searched page by page by date range, user and type, or cleared in bulk.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Services.Logging
{
    /// <summary>
    /// User activity service
    /// </summary>
    public interface IUserActivityService
    {
        void InsertActivityType(ActivityLogType activityLogType);

        void UpdateActivityType(ActivityLogType activityLogType);

        void DeleteActivityType(ActivityLogType activityLogType);

        ActivityLogType GetActivityTypeById(int activityLogTypeId);

        IList<ActivityLogType> GetAllActivityTypes();

        ActivityLog InsertActivity(string systemKeyword, string comment, params object[] commentParams);

        /// <summary>
        /// Same as the previous overload but with an explicit User. Both overloads return the
        /// created ActivityLog and accept any number of commentParams, including none.
        /// </summary>
        ActivityLog InsertActivity(string systemKeyword, string comment, User user, params object[] commentParams);

        void DeleteActivity(ActivityLog activityLog);

        ActivityLog GetActivityById(int activityLogId);

        /// <summary>
        /// activityLogTypeId is a plain int defaulting to 0, unlike the nullable userId.
        /// </summary>
        IPagedList<ActivityLog> GetAllActivities(DateTime? createdOnFrom = null, DateTime? createdOnTo = null,
            int? userId = null, int activityLogTypeId = 0, int pageIndex = 0, int pageSize = int.MaxValue);
        void ClearAllActivities();
    }
}
