/*
 * Defines the same contract shape for UETDSQueryQueue records: single-entity writes, reads through
 * a composable IQueryable, and paging by filter expression or by a prebuilt query.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.UETDS;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.UETDS
{
    public interface IUETDSQueryQueueService
    {
        void InsertUETDSQueryQueue(UETDSQueryQueue uetdsQueryQueue);
        void UpdateUETDSQueryQueue(UETDSQueryQueue uetdsQueryQueue);
        /// <summary>
        /// isHardDelete defaults to false, so a caller must pass true explicitly to ask for the
        /// hard form of deletion.
        /// </summary>
        void DeleteUETDSQueryQueue(UETDSQueryQueue uetdsQueryQueue, bool isHardDelete = false);

        IQueryable<UETDSQueryQueue> Get(Expression<Func<UETDSQueryQueue, bool>> filter = null);

        IPagedList<UETDSQueryQueue> GetAllUETDSQueryQueues(Expression<Func<UETDSQueryQueue, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);
        IPagedList<UETDSQueryQueue> GetAllUETDSQueryQueues(IQueryable<UETDSQueryQueue> query, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
