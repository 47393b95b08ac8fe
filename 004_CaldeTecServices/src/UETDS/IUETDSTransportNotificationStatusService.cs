/*
 * Contract for UETDSTransportNotificationStatus records: insert and update of single entities, and
 * delete with an isHardDelete flag that defaults to false. It also offers a composable Get and
 * paged listing by filter expression or by a prebuilt query.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.UETDS;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.UETDS
{
    public interface IUETDSTransportNotificationStatusService
    {
        void InsertUETDSTransportNotificationStatus(UETDSTransportNotificationStatus uetdsTransportNotificationStatus);
        void UpdateUETDSTransportNotificationStatus(UETDSTransportNotificationStatus uetdsTransportNotificationStatus);
        void DeleteUETDSTransportNotificationStatus(UETDSTransportNotificationStatus uetdsTransportNotificationStatus, bool isHardDelete = false);

        IQueryable<UETDSTransportNotificationStatus> Get(Expression<Func<UETDSTransportNotificationStatus, bool>> filter = null);

        IPagedList<UETDSTransportNotificationStatus> GetAllUETDSTransportNotificationStatuses(Expression<Func<UETDSTransportNotificationStatus, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);
        /// <summary>
        /// Pairs with Get: build or narrow a query there, then pass it here to receive a single
        /// paged result.
        /// </summary>
        IPagedList<UETDSTransportNotificationStatus> GetAllUETDSTransportNotificationStatuses(IQueryable<UETDSTransportNotificationStatus> query, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
