/*
 * Declares data access for materials and for the material groups they belong to, in the same shape
 * for both. Each has an IQueryable getter with an optional predicate, insert, update, delete with
 * an optional hard-delete flag, and lookup by id. Each can also be listed in pages, either from
 * named filter arguments or from a query the caller built.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Materials;
using System.Linq;
using System;
using System.Linq.Expressions;

namespace CaldeTec.Services.Materials
{
    public partial interface IMaterialService
    {
        IQueryable<Material> GetMaterials(
            Expression<Func<Material, bool>> filter = default(Expression<Func<Material, bool>>));

        void InsertMaterial(Material material);

        void UpdateMaterial(Material material);

        void DeleteMaterial(Material material, bool isHardDelete = false);

        Material GetMaterialById(int materialId);

        /// <summary>
        /// Looks a material up by an integration identifier, a key separate from the id that
        /// GetMaterialById takes.
        /// </summary>
        Material GetMaterialByIntegrationId(int integrationId);

        /// <summary>
        /// All filters are optional. A bare call uses showActive true, showDeleted false, pageIndex
        /// 0 and pageSize int.MaxValue, so pass values explicitly to include inactive or deleted
        /// rows or to page.
        /// </summary>
        IPagedList<Material> GetAllMaterials(
            int? companyId = null,
            int? materialGroupId = null,
            string materialDescription = null,
            string materialNumber = null,
            bool showActive = true,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue);

        /// <summary>
        /// Use this overload when the filter needs more than the named arguments: build the query
        /// with GetMaterials, then page it here.
        /// </summary>
        IPagedList<Material> GetAllMaterials(
            IQueryable<Material> query,
            int pageIndex = 0,
            int pageSize = int.MaxValue);

        IQueryable<MaterialGroup> GetMaterialGroups(
            Expression<Func<MaterialGroup, bool>> filter = default(Expression<Func<MaterialGroup, bool>>));

        void InsertMaterialGroup(MaterialGroup materialGroup);

        void UpdateMaterialGroup(MaterialGroup materialGroup);

        void DeleteMaterialGroup(MaterialGroup materialGroup, bool isHardDelete = false);

        MaterialGroup GetMaterialGroupById(int materialGroupId);

        /// <summary>
        /// Works like the material listing, but filters on group description and code instead of
        /// group id, description and number, and takes the same show and paging defaults.
        /// </summary>
        IPagedList<MaterialGroup> GetAllMaterialGroups(
            int? companyId = null,
            string materialGroupDescription = null,
            string materialGroupCode = null,
            bool showActive = true,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue);

        IPagedList<MaterialGroup> GetAllMaterialGroups(
            IQueryable<MaterialGroup> query,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
