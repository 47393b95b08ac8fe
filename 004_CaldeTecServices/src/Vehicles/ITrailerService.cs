/*
 * Contract for Trailer records: single-entity writes with optional hard delete, lookup by id, and
 * a paged search over plate, owner, brand, type, destination and ownership. It also returns a
 * paged list of unused trailers.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Services.Vehicles
{
    public interface ITrailerService
    {
        void InsertTrailer(Trailer trailer);

        void UpdateTrailer(Trailer trailer);

        void DeleteTrailer(Trailer trailer, bool isHardDelete = false);

        Trailer GetTrailerById(int trailerId);

        IPagedList<Trailer> GetTrailers(
            string plateNumber = null, int? ownerCompanyId = null,int? brandId = null, bool showActive = true, bool showDeleted = false,
            bool? isInUse = null, int? trailerTypeId = null, int? transportDestinationId=null, int? vehicleOwnershipId = null,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// A narrower search than GetTrailers: only owner company, the active and deleted flags,
        /// and paging.
        /// </summary>
        IPagedList<Trailer> GetUnusedTrailers(int? ownerCompanyId = null, bool showActive = true, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
