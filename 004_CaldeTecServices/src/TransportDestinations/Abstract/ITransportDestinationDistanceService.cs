/*
 * Declares storage and lookup of distances from a begin to an end transport destination, each tied
 * to a distance provider. Lookups go by id, by exact pair and provider, by paged range filters, or
 * by pair, provider and validity window.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportDestinations;
using System;

namespace CaldeTec.Services.TransportDestinations.Abstract
{
    public interface ITransportDestinationDistanceService
    {
        void InsertTransportDestinationDistance(TransportDestinationDistance transportDestinationDistance);

        void UpdateTransportDestinationDistance(TransportDestinationDistance transportDestinationDistance);

        void DeleteTransportDestinationDistance(TransportDestinationDistance transportDestinationDistance);

        TransportDestinationDistance GetTransportDestinationDistanceById(int transportDestinationDistanceId);

        /// <summary>
        /// All three identifiers are required here, unlike the paged search, where each one is
        /// optional.
        /// </summary>
        TransportDestinationDistance GetTransportDestinationDistanceByPoints(int beginTransportDestinationId, int endTransportDestinationId, int providerId);

        IPagedList<TransportDestinationDistance> GetTransportDestinationDistances(int? beginTransportDestinationId = null, int? endTransportDestinationId = null,
            int? distanceProviderId = null, decimal? distanceAmountFrom = null, decimal? distanceAmountTo = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Adds nullable validtyStart and validtyEnd to the pair-and-provider key. Neither has a
        /// default, so both must be passed, even as null.
        /// </summary>
        TransportDestinationDistance GetTransportDestinationDistance(int beginTransportDestinationId, int endTransportDestinationId,
            int distanceProviderId, DateTime? validtyStart, DateTime? validtyEnd);
    }
}
