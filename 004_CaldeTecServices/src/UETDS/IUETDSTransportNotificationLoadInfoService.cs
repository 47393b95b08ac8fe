/*
 * Contract for UETDSTransportNotificationLoadInfo records: single-item writes plus a List overload
 * of insert for adding several at once, a composable Get, and paged listing by filter expression
 * only.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.UETDS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.UETDS
{
    public interface IUETDSTransportNotificationLoadInfoService
    {
        void InsertUETDSTransportNotificationLoadInfo(UETDSTransportNotificationLoadInfo uetdsTransportNotificationLoadInfo);
        /// <summary>
        /// Batch form of insert. It accepts a List rather than any IEnumerable, so callers holding
        /// other sequences must materialize them first.
        /// </summary>
        void InsertUETDSTransportNotificationLoadInfo(List<UETDSTransportNotificationLoadInfo> uetdsTransportNotificationLoadInfoList);
        void UpdateUETDSTransportNotificationLoadInfo(UETDSTransportNotificationLoadInfo uetdsTransportNotificationLoadInfo);
        void DeleteUETDSTransportNotificationLoadInfo(UETDSTransportNotificationLoadInfo uetdsTransportNotificationLoadInfo, bool isHardDelete = false);

        IQueryable<UETDSTransportNotificationLoadInfo> Get(Expression<Func<UETDSTransportNotificationLoadInfo, bool>> filter = null);

        IPagedList<UETDSTransportNotificationLoadInfo> GetAllUETDSTransportNotificationLoadInfos(Expression<Func<UETDSTransportNotificationLoadInfo, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
