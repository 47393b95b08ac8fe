/*
 * Declares how material product groups are stored and queried. Insert, update and delete each take
 * an entity. Get returns an IQueryable narrowed by an optional predicate. Two paging overloads
 * turn either a predicate or a ready query into an IPagedList.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Materials;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Materials
{
    public partial interface IMaterialProductGroupService
    {
        void InsertMaterialProductGroup(MaterialProductGroup materialProductGroup);

        void UpdateMaterialProductGroup(MaterialProductGroup materialProductGroup);

        /// <summary>
        /// isHardDelete defaults to false, so a caller must pass true to request a hard delete.
        /// </summary>
        void DeleteMaterialProductGroup(MaterialProductGroup materialProductGroup,
            bool isHardDelete = false);

        IQueryable<MaterialProductGroup> Get(
            Expression<Func<MaterialProductGroup, bool>> filter = null);

        IPagedList<MaterialProductGroup> GetAllMaterialProductGroups(
            Expression<Func<MaterialProductGroup, bool>> filter = default(Expression<Func<MaterialProductGroup, bool>>), 
            int pageIndex = 0,
            int pageSize = int.MaxValue);

        /// <summary>
        /// Pages a query the caller built, for example from Get plus ordering. With the defaults,
        /// page 0 and int.MaxValue, there is no practical page limit.
        /// </summary>
        IPagedList<MaterialProductGroup> GetAllMaterialProductGroups(
            IQueryable<MaterialProductGroup> query,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
