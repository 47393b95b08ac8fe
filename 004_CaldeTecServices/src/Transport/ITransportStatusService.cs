using CaldeTec.Core;
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Services.Transport
{
    /// <summary>
    /// TransportStatus service
    /// </summary>
    public interface ITransportStatusService
    {
        /// <summary>
        /// Inserts a transportStatus
        /// </summary>
        void InsertTransportStatus(TransportStatus transportStatus);

        /// <summary>
        /// Updates a transportStatus
        /// </summary>
        void UpdateTransportStatus(TransportStatus transportStatus);

        /// <summary>
        /// Deletes a transportStatus
        /// </summary>
        void DeleteTransportStatus(TransportStatus transportStatus);

        /// <summary>
        /// Gets a transportStatus
        /// </summary>
        TransportStatus GetTransportStatusById(int transportStatusId);

        /// <summary>
        /// Gets all transportStatus
        /// </summary>
        /// <returns>transportStatuss</returns>
        IPagedList<TransportStatus> GetAllTransportStatus(string transportStatusDescription = null, bool? isDefault = null,
            bool? isLoadingStatus = null, bool? isUnloadingStatus = null, bool? isCompletedStatus = null,
            bool? isForLoading = null, bool? isForUnloading = null, bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
