using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Services.Transport
{
	/// <summary>
	/// Transport status service
	/// </summary>
	public class TransportStatusService : ITransportStatusService
	{
		#region Constants

		/// <summary>
		/// By-id keys start with the pattern key, so RemoveByPattern on any write also drops every
		/// cached status, e.g. "TMS.TransportStatus.id-3".
		/// </summary>
		private const string TS_BY_ID_KEY = "TMS.TransportStatus.id-{0}";
		private const string TS_PATTERN_KEY = "TMS.TransportStatus.";

		#endregion

		#region Fields

		private readonly IRepository<TransportStatus> _transportStatusRepository;
		private readonly ICacheManager _cacheManager;

		#endregion

		#region Ctor

		/// <summary>
		/// Ctor
		/// </summary>
		public TransportStatusService(IRepository<TransportStatus> transportStatusRepository,
			ICacheManager cacheManager)
		{
			this._transportStatusRepository = transportStatusRepository;
			this._cacheManager = cacheManager;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Inserts a Transport status
		/// </summary>
		/// <param name="transportStatus">Transport status</param>
		public void InsertTransportStatus(TransportStatus transportStatus)
		{
			if (transportStatus == null)
				throw new ArgumentNullException("transportStatus");

			_transportStatusRepository.Insert(transportStatus);

			//cache
			_cacheManager.RemoveByPattern(TS_PATTERN_KEY);
		}

		/// <summary>
		/// Updates the Transport status
		/// </summary>
		/// <param name="transportStatus">Transport status</param>
		public void UpdateTransportStatus(TransportStatus transportStatus)
		{
			if (transportStatus == null)
				throw new ArgumentNullException("transportStatus");

			_transportStatusRepository.Update(transportStatus);

			//cache
			_cacheManager.RemoveByPattern(TS_PATTERN_KEY);
		}

		/// <summary>
		/// Deletes Transport status
		/// </summary>
		/// <param name="transportStatus">Transport status</param>
		public void DeleteTransportStatus(TransportStatus transportStatus)
		{
			if (transportStatus == null)
				throw new ArgumentNullException("transportStatus");

			_transportStatusRepository.Delete(transportStatus);

			//cache
			_cacheManager.RemoveByPattern(TS_PATTERN_KEY);
		}

		/// <summary>
		/// Gets Transport status
		/// </summary>
		/// <param name="transportStatusId">Transport status identifier</param>
		/// <returns>Transport status</returns>
		public TransportStatus GetTransportStatusById(int transportStatusId)
		{
			// Non-positive ids return null and are never cached.
			if (transportStatusId <= 0)
				return null;

			string key = string.Format(TS_BY_ID_KEY, transportStatusId);
			// The cached entry lives until the next insert, update or delete through this service
			// clears the pattern.
			return _cacheManager.Get(key, () => _transportStatusRepository.GetById(transportStatusId));
		}

		/// <summary>
		/// Gets all transport status
		/// </summary>
		/// <param name="transportStatusDescription">transport Status Description</param>
		/// <param name="isDefault">is Default</param>
		/// <param name="isLoadingStatus">is loading status</param>
		/// <param name="isUnloadingStatus">is unloading status</param>
		/// <param name="isCompletedStatus">is completed status</param>
		/// <param name="isForLoading">is for loading</param>
		/// <param name="isForUnloading">is for unloading</param>
		/// <param name="showActive">show active</param>
		/// <param name="pageIndex">Page index</param>
		/// <param name="pageSize">Page size</param>
		/// <returns>Transport status</returns>
		public IPagedList<TransportStatus> GetAllTransportStatus(string transportStatusDescription = null, bool? isDefault = null, bool? isLoadingStatus = null, 
			bool? isUnloadingStatus = null, bool? isCompletedStatus = null, bool? isForLoading = null, bool? isForUnloading = null,
			bool showActive = true, int pageIndex = 0, int pageSize = int.MaxValue)
		{
			// Listing queries bypass the cache and always read the repository.
			var query = _transportStatusRepository.Table;

			// When showActive is false no active filter applies, so both active and inactive
			// statuses are returned.
			if (showActive)
				query = query.Where(x => x.IsActive);

			if (!String.IsNullOrWhiteSpace(transportStatusDescription))
				query = query.Where(x => x.TransportStatusDescription.Contains(transportStatusDescription));

			// Each nullable flag filters only when set; null means either value matches.
			if (isDefault != null)
				query = query.Where(x => x.IsDefault == isDefault.Value);

			if (isLoadingStatus != null)
				query = query.Where(x => x.IsLoadingStatus == isLoadingStatus.Value);

			if (isUnloadingStatus != null)
				query = query.Where(x => x.IsUnloadingStatus== isUnloadingStatus.Value);

			if (isCompletedStatus != null)
				query = query.Where(x => x.IsCompletedStatus == isCompletedStatus.Value);

			if (isForLoading != null)
				query = query.Where(x => x.IsForLoading == isForLoading.Value);

			if (isForUnloading != null)
				query = query.Where(x => x.IsForUnloading == isForUnloading.Value);

			// StatusSequence gives the workflow order; description breaks ties so paging stays
			// stable.
			query = query.OrderBy(x => x.StatusSequence).ThenBy(x => x.TransportStatusDescription);

			var transportStatus = new PagedList<TransportStatus>(query, pageIndex, pageSize);

			return transportStatus;
		}

		#endregion

	}
}
