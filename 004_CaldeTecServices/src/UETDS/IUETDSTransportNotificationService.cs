/*
 * Contract for UETDSTransportNotification records: writes of one entity at a time, an IQueryable
 * Get for further composition, and paged lists built from a filter expression or from a query the
 * caller has already shaped.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.UETDS;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.UETDS
{
    public interface IUETDSTransportNotificationService
    {
        void InsertUETDSTransportNotification(UETDSTransportNotification uetdsTransportNotification);
        void UpdateUETDSTransportNotification(UETDSTransportNotification uetdsTransportNotification);
        void DeleteUETDSTransportNotification(UETDSTransportNotification uetdsTransportNotification, bool isHardDelete = false);

        IQueryable<UETDSTransportNotification> Get(Expression<Func<UETDSTransportNotification, bool>> filter = null);

        /// <summary>
        /// With the defaults pageIndex 0 and pageSize int.MaxValue, a call without paging arguments
        /// asks for one page as large as an int allows.
        /// </summary>
        IPagedList<UETDSTransportNotification> GetAllUETDSTransportNotifications(Expression<Func<UETDSTransportNotification, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);
        IPagedList<UETDSTransportNotification> GetAllUETDSTransportNotifications(IQueryable<UETDSTransportNotification> query, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
