/*
 * Declares insert, update, delete and lookup operations for UnitOfMeasure records; the paged
 * listing can narrow to weight or volume units through nullable flags.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Directory;

namespace CaldeTec.Services.Directory
{
    public interface IUnitOfMeasureService
    {

        void InsertUnitOfMeasure(UnitOfMeasure unitOfMeasure);

        void UpdateUnitOfMeasure(UnitOfMeasure unitOfMeasure);

        /// <summary>
        /// isHardDelete defaults to false, so a caller must pass true explicitly to ask for the
        /// hard delete.
        /// </summary>
        void DeleteUnitOfMeasure(UnitOfMeasure unitOfMeasure, bool isHardDelete = false);

        UnitOfMeasure GetUnitOfMeasureById(int unitOfMeasureId);

        IPagedList<UnitOfMeasure> GetAllUnitOfMeasures(string measureName = null, bool showActive = true,
            bool? isWeight = null, bool? isVolume = null, bool showDeleted = false, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
