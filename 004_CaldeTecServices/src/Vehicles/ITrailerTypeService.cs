/*
 * Contract for TrailerType records: insert, update and delete with optional hard delete, lookup by
 * id, and a paged search by name that takes showDeleted, false by default.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Vehicles;

namespace CaldeTec.Services.Vehicles
{
    public interface ITrailerTypeService
    {
        void InsertTrailerType(TrailerType trailerType);

        void UpdateTrailerType(TrailerType trailerType);

        void DeleteTrailerType(TrailerType trailerType, bool isHardDelete = false);

        TrailerType GetTrailerTypeById(int trailerTypeId);

        IPagedList<TrailerType> GetTrailerTypes(string trailerTypeName = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
