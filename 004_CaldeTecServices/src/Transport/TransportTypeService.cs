/*
 * Maintains transport types in the repository and caches single lookups by id. Insert and update
 * stamp CreatedOn or UpdatedOn with the local time before writing. Every write clears the shared
 * cache prefix so that later GetTransportTypeById calls reload from the repository. Deletion is
 * soft by default: it sets IsDeleted and goes through UpdateTransportType, so the row stays and
 * receives an UpdatedOn stamp, while a hard delete removes the row. List queries bypass the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Services.Transport
{
	/// <summary>
	/// Transport Type service
	/// </summary>
	public class TransportTypeService : ITransportTypeService
	{
		#region Constants

		/// <summary>
		/// Filled with the id, so id 7 gives "TMS.TransportTypes.id-7". The pattern key below is
		/// the leading part of every such key.
		/// </summary>
		private const string TRANSPORT_TYPE_BY_ID_KEY = "TMS.TransportTypes.id-{0}";
		private const string TRANSPORT_TYPE_PATTERN_KEY = "TMS.TransportTypes.";

		#endregion

		#region Fields

		private readonly IRepository<TransportType> _transportTypeRepository;
		private readonly ICacheManager _cacheManager;

		#endregion

		#region Ctor

		/// <summary>
		/// Ctor
		/// </summary>
		public TransportTypeService(IRepository<TransportType> transportTypeRepository,
			ICacheManager cacheManager)
		{
			this._transportTypeRepository = transportTypeRepository;
			this._cacheManager = cacheManager;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Inserts a Transport type
		/// </summary>
		/// <param name="transportType">Transport type</param>
		public void InsertTransportType(TransportType transportType)
		{
			if (transportType == null)
				throw new ArgumentNullException("transportType");

			// DateTime.Now is local server time, not UTC.
			transportType.CreatedOn = DateTime.Now;

			_transportTypeRepository.Insert(transportType);

			//cache
			_cacheManager.RemoveByPattern(TRANSPORT_TYPE_PATTERN_KEY);
		}

		/// <summary>
		/// Updates the Transport type
		/// </summary>
		/// <param name="transportType">Transport type</param>
		public void UpdateTransportType(TransportType transportType)
		{
			if (transportType == null)
				throw new ArgumentNullException("transportType");

			transportType.UpdatedOn = DateTime.Now;

			_transportTypeRepository.Update(transportType);

			//cache
			_cacheManager.RemoveByPattern(TRANSPORT_TYPE_PATTERN_KEY);
		}

		/// <summary>
		/// Deletes Transport type
		/// </summary>
		/// <param name="transportType">Transport type</param>
		public void DeleteTransportType(TransportType transportType, bool isHardDelete = false)
		{
			if (transportType == null)
				throw new ArgumentNullException("transportType");

			// The soft path needs no cache call of its own because UpdateTransportType already
			// clears the cache.
			if (!isHardDelete)
			{
				transportType.IsDeleted = true;

				UpdateTransportType(transportType);
			}
			else
			{
				_transportTypeRepository.Delete(transportType);

				//cache
				_cacheManager.RemoveByPattern(TRANSPORT_TYPE_PATTERN_KEY);
			}
		}

		/// <summary>
		/// Gets Transport type
		/// </summary>
		/// <param name="transportTypeId">Transport type identifier</param>
		/// <returns>Transport type</returns>
		public TransportType GetTransportTypeById(int transportTypeId)
		{
			// Ids of zero or below return null without touching the cache or the repository, so no
			// null is cached for them.
			if (transportTypeId <= 0)
				return null;

			string key = string.Format(TRANSPORT_TYPE_BY_ID_KEY, transportTypeId);
			return _cacheManager.Get(key, () => _transportTypeRepository.GetById(transportTypeId));
		}

		/// <summary>
		/// Gets all transport types
		/// </summary>
		/// <param name="transportTypeName">Transport type name</param>
		/// <param name="isDefault">is default</param>
		/// <param name="showDeleted">show deleted</param>
		/// <param name="isDescriptionField">is description field</param>
		/// <returns>Transport types</returns>
		public IList<TransportType> GetTransportTypes(string transportTypeName = null, bool? isDefault = null, bool showDeleted = false, bool? isDescriptionField = null)
		{
			var query = _transportTypeRepository.Table;

			// Soft-deleted types are hidden unless showDeleted is true. Each null filter argument
			// adds no condition, so calling with all defaults returns every non-deleted type.
			if (!showDeleted)
				query = query.Where(x => !x.IsDeleted);

			if (isDefault != null)
				query = query.Where(x => x.IsDefault == isDefault);

			if (isDescriptionField != null)
				query = query.Where(x => x.IsDescriptionField == isDescriptionField);

			// Whitespace-only names are ignored; any other name is matched as a substring of
			// TransportTypeName. The result is read fresh from the repository on each call and has
			// no explicit ordering.
			if (!String.IsNullOrWhiteSpace(transportTypeName))
				query = query.Where(x => x.TransportTypeName.Contains(transportTypeName));

			return query.ToList();
		}

		#endregion

	}
}
