using CaldeTec.Core;
using CaldeTec.Core.Domain.UETDS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.UETDS
{
    /// <summary>
    /// These methods record the history of transport notifications sent to the government system.
    /// The UEDTS spelling in the member names differs from the UETDS entity and namespace, so
    /// search for both when tracing calls.
    /// </summary>
    public interface IUEDTSTransportNotificationHistoryService
    {
        /// <summary>
        /// Inserts an UETDS Transport Notification History entry
        /// </summary>
        /// <param name="uetdsTransportNotificationHistory">UETDS Transport Notification History</param>
        void InsertUEDTSTransportNotificationHistory(UETDSTransportNotificationHistory uetdsTransportNotificationHistory);

        /// <summary>
        /// Updates the UETDS Transport Notification History 
        /// </summary>
        /// <param name="uetdsTransportNotificationHistory">UETDS Transport Notification History</param>
        void UpdateUEDTSTransportNotificationHistory(UETDSTransportNotificationHistory uetdsTransportNotificationHistory);

        /// <summary>
        /// Deletes an UETDS Transport Notification History
        /// </summary>
        /// <param name="uetdsTransportNotificationHistory">UETDS Transport Notification History</param>
        void DeleteUEDTSTransportNotificationHistory(UETDSTransportNotificationHistory uetdsTransportNotificationHistory, bool isHardDelete = false);

        /// <summary>
        /// Gets a query for UETDS Transport Notification History
        /// </summary>
        /// <param name="filter">Transport Notification History predicate</param>
        /// <returns></returns>
        IQueryable<UETDSTransportNotificationHistory> Get(Expression<Func<UETDSTransportNotificationHistory, bool>> filter = null);

        /// <summary>
        /// Gets a paged list
        /// </summary>
        /// <param name="filter">Transport Notification History predicate</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns></returns>
        IPagedList<UETDSTransportNotificationHistory> GetAllUEDTSTransportNotificationHistories(Expression<Func<UETDSTransportNotificationHistory, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// This is the batch form of the single insert. It takes a whole list in one call, so
        /// history rows need not be inserted one by one.
        /// </summary>
        void InsertUEDTSTransportNotificationHistory(List<UETDSTransportNotificationHistory> uetdsTransportNotificationHistoryList);
    }
}
