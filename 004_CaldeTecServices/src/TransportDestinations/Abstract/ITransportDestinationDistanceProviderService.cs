/*
 * Declares create, update, delete and lookup operations for transport-destination distance
 * providers, with a paged search by provider name and URL.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportDestinations;

namespace CaldeTec.Services.TransportDestinations.Abstract
{
    public interface ITransportDestinationDistanceProviderService
    {
        void InsertTransportDestinationDistanceProvider(TransportDestinationDistanceProvider transportDestinationDistanceProvider);

        void UpdateTransportDestinationDistanceProvider(TransportDestinationDistanceProvider transportDestinationDistanceProvider);

        /// <summary>
        /// isHardDelete defaults to false. Unlike the distance service's delete, this delete
        /// exposes the flag.
        /// </summary>
        void DeleteTransportDestinationDistanceProvider(TransportDestinationDistanceProvider transportDestinationDistanceProvider, bool isHardDelete = false);

        TransportDestinationDistanceProvider GetTransportDestinationDistanceProviderById(int transportDestinationDistanceProviderId);

        /// <summary>
        /// showActive defaults to true and both text filters default to null.
        /// </summary>
        IPagedList<TransportDestinationDistanceProvider> GetTransportDestinationDistanceProviders(string providerName = null, string providerUrl = null, bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
