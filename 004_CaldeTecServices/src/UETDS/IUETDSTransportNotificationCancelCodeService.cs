/*
 * Contract for UETDSTransportNotificationCancelCode records with the same members as the other
 * UETDS services. The write and listing methods here use the prefix UEDTS while the entity type
 * uses UETDS, so implementations and callers must match these exact names.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.UETDS;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.UETDS
{
    public interface IUETDSTransportNotificationCancelCodeService
    {
        void InsertUEDTSTransportNotificationCancelCode(UETDSTransportNotificationCancelCode uetdsTransportNotificationCancelCode);
        void UpdateUEDTSTransportNotificationCancelCode(UETDSTransportNotificationCancelCode uetdsTransportNotificationCancelCode);
        void DeleteUEDTSTransportNotificationCancelCode(UETDSTransportNotificationCancelCode uetdsTransportNotificationCancelCode, bool isHardDelete = false);

        /// <summary>
        /// Returns IQueryable rather than a list, so a caller can add conditions, ordering or
        /// projection before the query runs. The result can then be passed to the query overload of
        /// the listing method.
        /// </summary>
        IQueryable<UETDSTransportNotificationCancelCode> Get(Expression<Func<UETDSTransportNotificationCancelCode, bool>> filter = null);

        IPagedList<UETDSTransportNotificationCancelCode> GetAllUEDTSTransportNotificationCancelCodes(Expression<Func<UETDSTransportNotificationCancelCode, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);
        IPagedList<UETDSTransportNotificationCancelCode> GetAllUEDTSTransportNotificationCancelCodes(IQueryable<UETDSTransportNotificationCancelCode> query, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
