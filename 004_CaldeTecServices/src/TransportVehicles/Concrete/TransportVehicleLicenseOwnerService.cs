/*
 * Stores, updates, deletes and looks up vehicle license owners. Lookups by id are cached, and each
 * write clears all entries matching the shared prefix. The listing filters by name substring, by
 * whether the owner is tied to a company, and by a specific company id. It then sorts by name and
 * pages, reading the repository directly.
 */
#region

using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Services.TransportVehicles.Abstract;

#endregion

namespace CaldeTec.Services.TransportVehicles.Concrete
{
    public class TransportVehicleLicenseOwnerService : ITransportVehicleLicenseOwnerService
    {
        #region Const

        /// <summary>
        /// Per-id key. For example, id 12 gives "TMS.TransportVehicleLicenseOwner.id-12", which the
        /// prefix removal after writes also clears.
        /// </summary>
        private const string TVLO_BY_ID_KEY = "TMS.TransportVehicleLicenseOwner.id-{0}";
        private const string TVLO_PATTERN_KEY = "TMS.TransportVehicleLicenseOwner.";

        #endregion
        
        #region Fields
        private readonly IRepository<TransportVehicleLicenseOwner> _transportVehicleLicenseOwnerRepository;
        private readonly ICacheManager _cacheManager;
        #endregion

        #region Ctor

        public TransportVehicleLicenseOwnerService(IRepository<TransportVehicleLicenseOwner> transportVehicleLicenseOwnerRepository, ICacheManager cacheManager)
        {
            _transportVehicleLicenseOwnerRepository = transportVehicleLicenseOwnerRepository;
            _cacheManager = cacheManager;
        }

        #endregion

        #region Operations

        public void InsertTransportVehicleLicenseOwner(TransportVehicleLicenseOwner transportVehicleLicenseOwner)
        {
            if (transportVehicleLicenseOwner == null) throw new ArgumentNullException(nameof(transportVehicleLicenseOwner));

            _transportVehicleLicenseOwnerRepository.Insert(transportVehicleLicenseOwner);
            // Clears cached lookups after the write. Update and delete repeat this step.
            _cacheManager.RemoveByPattern(TVLO_PATTERN_KEY);
        }

        public void UpdateTransportVehicleLicenseOwner(TransportVehicleLicenseOwner transportVehicleLicenseOwner)
        {
            if (transportVehicleLicenseOwner == null) throw new ArgumentNullException(nameof(transportVehicleLicenseOwner));

            _transportVehicleLicenseOwnerRepository.Update(transportVehicleLicenseOwner);
            _cacheManager.RemoveByPattern(TVLO_PATTERN_KEY);
        }

        public void DeleteTransportVehicleLicenseOwner(TransportVehicleLicenseOwner transportVehicleLicenseOwner)
        {
            if (transportVehicleLicenseOwner == null) throw new ArgumentNullException(nameof(transportVehicleLicenseOwner));
            
            _transportVehicleLicenseOwnerRepository.Delete(transportVehicleLicenseOwner);
            _cacheManager.RemoveByPattern(TVLO_PATTERN_KEY);
        }

        public TransportVehicleLicenseOwner GetTransportVehicleLicenseOwnerById(int transportVehicleLicenseOwnerId)
        {
            // Zero and negative ids return null without touching the cache or the repository.
            if (transportVehicleLicenseOwnerId <= 0)
            {
                return null;
            }

            var key = string.Format(TVLO_BY_ID_KEY, transportVehicleLicenseOwnerId);
            // The repository is queried only on a cache miss, and that result is cached under the
            // key.
            var transportVehicleLicenseOwner = _cacheManager.Get(key, () => _transportVehicleLicenseOwnerRepository.GetById(transportVehicleLicenseOwnerId));

            return transportVehicleLicenseOwner;
        }

        public IPagedList<TransportVehicleLicenseOwner> GetTransportVehicleLicenseOwners(string licenseOwnerName = null, bool? isConnectedCompany = null, int? companyId = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _transportVehicleLicenseOwnerRepository.Table;
            // Null, empty or whitespace-only names apply no name filter.
            if (!string.IsNullOrWhiteSpace(licenseOwnerName))
                query = query.Where(x => x.LicenseOwnerName.Contains(licenseOwnerName));

            // true keeps owners with a CompanyId, and false keeps owners without one. Passing
            // false together with a companyId leaves no rows, because the next filter needs a
            // matching CompanyId.
            if (isConnectedCompany.HasValue) query = query.Where(x => x.CompanyId.HasValue == isConnectedCompany.Value);
            if (companyId.HasValue) query = query.Where(x => x.CompanyId == companyId);

            // Sorted by name before paging. The default pageSize returns every match on page 0.
            query = query.OrderBy(x => x.LicenseOwnerName);
            var transportVehicleLicenseOwners = new PagedList<TransportVehicleLicenseOwner>(query, pageIndex, pageSize);

            return transportVehicleLicenseOwners;
        }
        #endregion
    }
}
