/*
 * Declares create, update, delete and lookup operations for transport types. GetTransportTypes
 * returns a plain list rather than a paged one.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Transport;
using System.Collections.Generic;

namespace CaldeTec.Services.Transport
{
    /// <summary>
    /// ITransportTypeService
    /// </summary>
    public interface ITransportTypeService
    {
        void InsertTransportType(TransportType transportType);

        void UpdateTransportType(TransportType transportType);

        /// <summary>
        /// isHardDelete defaults to false, so a caller must pass true explicitly to request a hard
        /// delete.
        /// </summary>
        void DeleteTransportType(TransportType transportType, bool isHardDelete = false);

        TransportType GetTransportTypeById(int transportTypeId);

        IList<TransportType> GetTransportTypes(string transportTypeName = null, bool? isDefault = null, bool showDeleted = false, bool? isDescriptionField = null);
    }
}
