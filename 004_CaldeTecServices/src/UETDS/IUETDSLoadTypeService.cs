/*
 * Declares the storage contract for UETDSLoadType records: insert, update and delete of single
 * entities, an IQueryable Get that callers can keep composing, and paged listing.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.UETDS;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.UETDS
{
    public interface IUETDSLoadTypeService
    {
        void InsertUETDSLoadType(UETDSLoadType uetdsLoadType);
        void UpdateUETDSLoadType(UETDSLoadType uetdsLoadType);
        void DeleteUETDSLoadType(UETDSLoadType uetdsLoadType, bool isHardDelete = false);

        IQueryable<UETDSLoadType> Get(Expression<Func<UETDSLoadType, bool>> filter = null);

        IPagedList<UETDSLoadType> GetAllUETDSLoadTypes(Expression<Func<UETDSLoadType, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);
        /// <summary>
        /// Takes a query that is already built, for example one started from Get, so further
        /// conditions can be added before paging.
        /// </summary>
        IPagedList<UETDSLoadType> GetAllUETDSLoadTypes(IQueryable<UETDSLoadType> query, int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
