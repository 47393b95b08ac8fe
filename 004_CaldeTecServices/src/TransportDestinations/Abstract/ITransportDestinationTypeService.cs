/*
 * Declares create, update, delete and lookup operations for transport destination types, with a
 * paged search by name and by warehouse, store and route flags.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportDestinations;

namespace CaldeTec.Services.TransportDestinations.Abstract
{
    public interface ITransportDestinationTypeService
    {
        void InsertTransportDestinationType(TransportDestinationType transportDestinationType);

        void UpdateTransportDestinationType(TransportDestinationType transportDestinationType);

        void DeleteTransportDestinationType(TransportDestinationType transportDestinationType,bool isHardDelete = false);

        TransportDestinationType GetTransportDestinationTypeById(int transportDestinationTypeId);

        /// <summary>
        /// showDeleted comes first here, ahead of the name filter, so positional calls must supply
        /// it first.
        /// </summary>
        IPagedList<TransportDestinationType> GetTransportDestinationTypes(bool showDeleted = false, string destinationTypeName = null,
            bool? isWarehouse = null, bool? isStore = null, bool? isRoute = null, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
