/*
 * Manages waybill types directly against the repository, with no cache. Writes stamp CreatedOn or
 * UpdatedOn, and delete is soft unless isHardDelete is true. Get exposes the table as a composable
 * IQueryable; the paged overloads and WaybillService's default-type lookup build on it.
 */
using System;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Waybills;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Waybills
{
    public class WaybillTypeService : IWaybillTypeService
    {
        #region Fields

        private readonly IRepository<WaybillType> _waybillTypeRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public WaybillTypeService(IRepository<WaybillType> waybillTypeRepository)
        {
            _waybillTypeRepository = waybillTypeRepository;
        }

        #endregion

        #region Methods

        public void DeleteWaybillType(WaybillType waybillType, bool isHardDelete = false)
        {
            if (waybillType == null)
                throw new ArgumentNullException("waybillType");

            if (!isHardDelete)
            {
                waybillType.IsDeleted = true;
                // Soft delete saves through the repository directly rather than through
                // UpdateWaybillType, so UpdatedOn keeps its previous value.
                _waybillTypeRepository.Update(waybillType);
            }
            else
            {
                _waybillTypeRepository.Delete(waybillType);
            }
        }

        public IQueryable<WaybillType> Get(Expression<Func<WaybillType, bool>> filter = null)
        {
            // A null filter returns the whole table, deleted types included; callers add IsDeleted
            // conditions themselves, as the default-type lookup does.
            return filter != null ? _waybillTypeRepository.Table.Where(filter) : _waybillTypeRepository.Table;
        }

        public IPagedList<WaybillType> GetAllWaybillTypes(Expression<Func<WaybillType, bool>> filter = null,
            int pageIndex=0, int pageSize = Int32.MaxValue)
        {
            // Both overloads order by Id before paging. This one builds its query through Get,
            // while the other accepts any query the caller has already composed.
            var waybillTypeList = Get(filter).OrderBy(x=>x.Id);
            return new PagedList<WaybillType>(waybillTypeList,pageIndex, pageSize);
        }

        public IPagedList<WaybillType> GetAllWaybillTypes(IQueryable<WaybillType> query,
            int pageIndex=0, int pageSize = Int32.MaxValue)
        {
            var waybillTypeList = query.OrderBy(x=>x.Id);
            return new PagedList<WaybillType>(waybillTypeList,pageIndex, pageSize);
        }

        public void InsertWaybillType(WaybillType waybillType)
        {
            if (waybillType == null)
                throw new ArgumentNullException("waybillType");

            // The local time from DateTime.Now is set before the repository insert.
            waybillType.CreatedOn = DateTime.Now;
            _waybillTypeRepository.Insert(waybillType);
        }

        public void UpdateWaybillType(WaybillType waybillType)
        {
            if (waybillType == null)
                throw new ArgumentNullException("waybillType");

            waybillType.UpdatedOn = DateTime.Now;
            _waybillTypeRepository.Update(waybillType);
        }


        #endregion
    }
}
