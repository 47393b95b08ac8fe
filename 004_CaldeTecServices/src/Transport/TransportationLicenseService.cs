/*
 * Maintains transportation licenses in the repository, with a cache for single lookups by id.
 * Insert, update and delete write straight to the repository and then clear the shared cache
 * prefix, so a later GetTransportationLicenseById reloads rather than serving an old copy. Lookups
 * by an id list and the filtered, paged listing read the repository directly and are not cached.
 * No timestamps are set here, and delete removes the row.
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
	/// Transportation License service
	/// </summary>
	public class TransportationLicenseService : ITransportationLicenseService
	{
		#region Constants

		/// <summary>
		/// For id 12 the key is "TMS.TransportationLicense.id-12". It starts with the pattern key
		/// below, so clearing that prefix targets every cached license.
		/// </summary>
		private const string TL_BY_ID_KEY = "TMS.TransportationLicense.id-{0}";
		private const string TL_PATTERN_KEY = "TMS.TransportationLicense.";

		#endregion

		#region Fields

		private readonly IRepository<TransportationLicense> _transportationLicenseRepository;
		private readonly ICacheManager _cacheManager;

		#endregion

		#region Ctor

		/// <summary>
		/// Ctor
		/// </summary>
		public TransportationLicenseService(IRepository<TransportationLicense> transportationLicenseRepository,
			ICacheManager cacheManager)
		{
			this._transportationLicenseRepository = transportationLicenseRepository;
			this._cacheManager = cacheManager;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Inserts a license
		/// </summary>
		/// <param name="transportationLicense">license</param>
		public void InsertTransportationLicense(TransportationLicense transportationLicense)
		{
			if (transportationLicense == null)
				throw new ArgumentNullException("transportationLicense");

			_transportationLicenseRepository.Insert(transportationLicense);

			//cache
			_cacheManager.RemoveByPattern(TL_PATTERN_KEY);
		}

		/// <summary>
		/// Updates the license
		/// </summary>
		/// <param name="transportationLicense">license</param>
		public void UpdateTransportationLicense(TransportationLicense transportationLicense)
		{
			if (transportationLicense == null)
				throw new ArgumentNullException("transportationLicense");

			_transportationLicenseRepository.Update(transportationLicense);

			//cache
			_cacheManager.RemoveByPattern(TL_PATTERN_KEY);
		}

		/// <summary>
		/// Delete license
		/// </summary>
		/// <param name="transportationLicense">license</param>
		public void DeleteTransportationLicense(TransportationLicense transportationLicense)
		{
			if (transportationLicense == null)
				throw new ArgumentNullException("transportationLicense");

			_transportationLicenseRepository.Delete(transportationLicense);

			//cache
			_cacheManager.RemoveByPattern(TL_PATTERN_KEY);
		}

		/// <summary>
		/// Gets a license
		/// </summary>
		/// <param name="transportationLicenseId">The license identifier</param>
		/// <returns>license</returns>
		public TransportationLicense GetTransportationLicenseById(int transportationLicenseId)
		{
			// Ids of zero or below return null without a cache or repository call.
			if (transportationLicenseId <= 0)
				return null;
			string key = string.Format(TL_BY_ID_KEY, transportationLicenseId);
			return _cacheManager.Get(key, () => _transportationLicenseRepository.GetById(transportationLicenseId));
		}

		/// <summary>
		/// Gets licenses by identifiers
		/// </summary>
		/// <param name="transportationLicenseIds">license identifiers</param>
		/// <returns>licenses</returns>
		public IList<TransportationLicense> GetTransportationLicensesByIds(int[] transportationLicenseIds)
		{
			// A null or empty array returns a new empty list without querying, so callers can
			// iterate the result without a null check.
			if (transportationLicenseIds == null || transportationLicenseIds.Length == 0)
				return new List<TransportationLicense>();

			// Ids with no matching row are simply absent, and duplicate ids do not duplicate rows.
			// No ordering is applied, so the list need not follow the order of the input array.
			return _transportationLicenseRepository.Table.Where(x => transportationLicenseIds.Contains(x.Id)).ToList();
		}

		/// <summary>
		/// Gets all transportationLicense
		/// </summary>
		/// <param name="licenseName">Transportation License name</param>
		/// <param name="licenseCode">Transportation License code</param>
		/// <param name="showActive">show active</param>
		/// <param name="pageIndex">Page index</param>
		/// <param name="pageSize">Page size</param>
		/// <returns>transportationLicenses</returns>
		public IPagedList<TransportationLicense> GetAllTransportationLicense(string licenseName = null, string licenseCode = null, bool showActive = true, int pageIndex = 0, int pageSize = Int32.MaxValue)
		{
			var query = _transportationLicenseRepository.Table;

			// With showActive true, only active licenses are kept. With false this filter is
			// skipped, so active and inactive licenses are returned together rather than inactive
			// ones alone.
			if (showActive != false)
				query = query.Where(x => x.IsActive == showActive);

			if (!String.IsNullOrWhiteSpace(licenseName))
				query = query.Where(x => x.LicenseName.Contains(licenseName));

			if (!String.IsNullOrWhiteSpace(licenseCode))
				query = query.Where(x => x.LicenseCode.Contains(licenseCode));

			// Results are sorted by code and then by name before paging, so each page is cut from
			// a fixed order. The default pageSize of Int32.MaxValue returns everything as page 0.
			query = query.OrderBy(x => x.LicenseCode).ThenBy(x => x.LicenseName);

			var transportationLicense = new PagedList<TransportationLicense>(query, pageIndex, pageSize);

			return transportationLicense;
		}
		#endregion

	}
}
