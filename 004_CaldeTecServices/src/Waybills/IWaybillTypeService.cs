/*
 * Contract for WaybillType records in the same shape as the UETDS services: single-entity writes,
 * a composable IQueryable Get, and paged listing by filter or by prebuilt query.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Waybills;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Waybills
{
    public interface IWaybillTypeService
    {
        void InsertWaybillType(WaybillType waybillType);
        void UpdateWaybillType(WaybillType waybillType);
        void DeleteWaybillType(WaybillType waybillType, bool isHardDelete = false);

        IQueryable<WaybillType> Get(Expression<Func<WaybillType, bool>> filter = null);

        IPagedList<WaybillType> GetAllWaybillTypes(Expression<Func<WaybillType, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);
        /// <summary>
        /// Pages a query the caller has shaped, for example one started from Get.
        /// </summary>
        IPagedList<WaybillType> GetAllWaybillTypes(IQueryable<WaybillType> query, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
