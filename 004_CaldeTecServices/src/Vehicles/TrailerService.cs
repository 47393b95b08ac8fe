/*
 * Manages trailer records through one repository, with no cache. Inserts and updates stamp
 * CreatedOn or UpdatedOn with local time before writing. Delete is soft by default: it sets
 * IsDeleted and goes through UpdateTrailer, so the row stays and also gets UpdatedOn stamped. The
 * two query methods then hide such rows unless showDeleted is true. Both build a filtered query,
 * order it by plate number and return one page of it.
 */
using System;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.TransportVehicles;
using System.Linq;

namespace CaldeTec.Services.Vehicles
{
    public class TrailerService : ITrailerService
    {
        #region Fields

        /// <summary>
        /// The only state; every method reads or writes trailers through this repository.
        /// </summary>
        private readonly IRepository<Trailer> _trailerRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public TrailerService(IRepository<Trailer> trailerRepository)
        {
            _trailerRepository = trailerRepository;
        }

        #endregion

        #region Methods

        public void InsertTrailer(Trailer trailer)
        {
            if (trailer == null)
                throw new ArgumentNullException("trailer");

            // DateTime.Now is local server time, not UTC; UpdateTrailer stamps UpdatedOn the same
            // way.
            trailer.CreatedOn = DateTime.Now;
            _trailerRepository.Insert(trailer);
        }

        public void UpdateTrailer(Trailer trailer)
        {
            if (trailer == null)
                throw new ArgumentNullException("trailer");

            trailer.UpdatedOn = DateTime.Now;
            _trailerRepository.Update(trailer);
        }

        public void DeleteTrailer(Trailer trailer, bool isHardDelete = false)
        {
            if (trailer == null)
                throw new ArgumentNullException("trailer");

            // The default path keeps the row: the flag is set and saved through UpdateTrailer.
            // Passing true removes the row through the repository instead, with no UpdatedOn
            // stamp.
            if (!isHardDelete)
            {
                trailer.IsDeleted = true;
                UpdateTrailer(trailer);
            }
            else
            {
                _trailerRepository.Delete(trailer);
            }
        }

        public Trailer GetTrailerById(int trailerId)
        {
            // Zero and negative ids get null back without any repository call.
            if (trailerId <= 0)
                return null;

            return _trailerRepository.GetById(trailerId);
        }

        public IPagedList<Trailer> GetTrailers(string plateNumber = null, int? ownerCompanyId = null, int? brandId = null,
            bool showActive = true, bool showDeleted = false, bool? isInUse = null, int? trailerTypeId = null, int? transportDestinationId = null, int? vehicleOwnershipId = null,
            int pageIndex=0, int pageSize = Int32.MaxValue)
        {
            var query = _trailerRepository.Table;

            // Each filter narrows the same query, so they combine with AND. When showActive is
            // false no condition is added, so active and inactive trailers both come back; null or
            // blank arguments are skipped too. Example: plateNumber "34" with showActive false
            // yields non-deleted trailers of either state whose plate contains "34", ordered by
            // plate.
            if (showActive)
                query = query.Where(x => x.IsActive == true);

            if (!showDeleted)
                query = query.Where(x => x.IsDeleted == false);

            if (isInUse!=null)
                query = query.Where(x => x.IsInUse == isInUse.Value);

            if (!string.IsNullOrWhiteSpace(plateNumber))
                query = query.Where(x => x.PlateNumber.Contains(plateNumber));

            if (ownerCompanyId.HasValue)
                query = query.Where(x => x.OwnerCompanyId == ownerCompanyId);

            if (brandId.HasValue)
                query = query.Where(x => x.BrandId == brandId);

            if (trailerTypeId.HasValue)
                query = query.Where(x => x.TrailerTypeId == trailerTypeId);

            if (transportDestinationId.HasValue)
                query = query.Where(x => x.TransportDestinationId == transportDestinationId);

            if (vehicleOwnershipId.HasValue)
                query = query.Where(x => x.VehicleOwnershipId == vehicleOwnershipId);

            return new PagedList<Trailer>(query.OrderBy(x => x.PlateNumber),
                pageIndex, pageSize);
        }

        public IPagedList<Trailer> GetUnusedTrailers(int? ownerCompanyId = null,
            bool showActive = true, bool showDeleted = false, int pageIndex=0, int pageSize = Int32.MaxValue)
        {
            // The base condition for this list is a trailer that is not in use and whose
            // TrailerLicenseOwner has a CompanyId. The flags and the owner filter below then
            // narrow it as in GetTrailers.
            var query = _trailerRepository.Table.Where(x=>x.IsInUse==false && x.TrailerLicenseOwner.CompanyId!=null);

            if (showActive)
                query = query.Where(x => x.IsActive == true);

            if (!showDeleted)
                query = query.Where(x => x.IsDeleted == false);

            if (ownerCompanyId.HasValue)
                query = query.Where(x => x.OwnerCompanyId == ownerCompanyId);

            return new PagedList<Trailer>(query.OrderBy(x => x.PlateNumber),
                pageIndex, pageSize);
        }
        #endregion
    }
}
