/*
 * Declares links between a transport destination and its parent destination. Links are inserted
 * and removed one at a time or as a list, queried by expression or by paged filters, and looked up
 * across several destination ids.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportDestinations;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportDestinations.Abstract
{
    public interface ITransportDestinationParentService
    {
        void InsertTransportDestinationParent(TransportDestinationParent transportDestinationParent);

        void InsertTransportDestinationParent(IList<TransportDestinationParent> transportDestinationParent);

        void RemoveTransportDestinationParent(TransportDestinationParent transportDestinationParent);

        void RemoveTransportDestinationParent(IList<TransportDestinationParent> transportDestinationParent);

        IQueryable<TransportDestinationParent> Get(Expression<System.Func<TransportDestinationParent, bool>> filter = null);

        /// <summary>
        /// Both ids are optional and showDeleted defaults to false.
        /// </summary>
        IPagedList<TransportDestinationParent> GetTransportDestinationParents(int? transportDestinationId = null, int? parentTransportDestinationId = null, bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Takes and returns List rather than IList or a paged list, and has no paging parameters.
        /// </summary>
        List<TransportDestinationParent> GetTransportDestinationParentsForTransportDestenationIds(List<int> transportDestinationIds);
    }
}
