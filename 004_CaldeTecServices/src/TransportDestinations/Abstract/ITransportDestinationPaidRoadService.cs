/*
 * Declares maintenance and lookup of paid-road records between two transport destinations. Lookups
 * go by id, by id array, by paged filters, or by a caller-supplied expression.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportDestinations;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.TransportDestinations.Abstract
{
    public interface ITransportDestinationPaidRoadService
    {
        void InsertTransportDestinationPaidRoad(TransportDestinationPaidRoad transportDestinationPaidRoad);

        void UpdateTransportDestinationPaidRoad(TransportDestinationPaidRoad transportDestinationPaidRoad);

        void DeleteTransportDestinationPaidRoad(TransportDestinationPaidRoad transportDestinationPaidRoad, bool isHardDelete = false);

        TransportDestinationPaidRoad GetTransportDestinationPaidRoadById(int transportDestinationPaidRoadId);

        IList<TransportDestinationPaidRoad> GetTransportDestinationPaidRoadsByIds(int[] transportDestinationPaidRoadIds);

        /// <summary>
        /// isSameRoadUsedForReturn and showDeleted are plain bools, not nullable ones, so a caller
        /// cannot leave them unset. Omitting them passes false.
        /// </summary>
        IPagedList<TransportDestinationPaidRoad> GetAllTransportDestinationPaidRoads(int? FromTransportDestinationId = null,
            int? ToTransportDestinationId = null, string FromPaidRoadStationName = null,
            string ToPaidRoadStationName = null, bool isSameRoadUsedForReturn = false, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Returns IQueryable, so a caller can compose further LINQ operators before the query is
        /// enumerated. filter defaults to null.
        /// </summary>
        IQueryable<TransportDestinationPaidRoad> Get(Expression<System.Func<TransportDestinationPaidRoad, bool>> filter = null);
    }
}
