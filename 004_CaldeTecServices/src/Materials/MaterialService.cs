/*
 * Reads and writes Material and MaterialGroup rows through two repositories, one per entity, and
 * the two halves share no state. Inserts and updates stamp RecordAddedDate or RecordUpdateDate
 * with local time and then hand the entity to the repository. A soft delete sets IsDeleted and
 * goes through the matching update method, so it also restamps RecordUpdateDate, while a hard
 * delete removes the row. The list methods build a deferred query from optional filters and wrap
 * it in a PagedList with a fixed sort order.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Materials;

namespace CaldeTec.Services.Materials
{
    /// <summary>
    /// Material and material group service; no cache, every read goes to the repository.
    /// </summary>
    public partial class MaterialService : IMaterialService
    {
        #region Fields

        /// <summary>
        /// Each repository serves only its own half of the class, so material queries here never
        /// join or filter by group rows.
        /// </summary>
        private readonly IRepository<Material> _materialRepository;
        private readonly IRepository<MaterialGroup> _materialGroupRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public MaterialService(IRepository<Material> materialRepository,
            IRepository<MaterialGroup> materialGroupRepository)
        {
            this._materialRepository = materialRepository;
            this._materialGroupRepository = materialGroupRepository;
        }

        #endregion

        #region Materials

        /// <summary>
        /// Gets the materials that match the filter (all rows without one)
        /// </summary>
        public virtual IQueryable<Material> GetMaterials(Expression<Func<Material, bool>> filter = default(Expression<Func<Material, bool>>))
        {
            // With no filter, the whole table comes back, including deleted and inactive rows; the
            // query is not yet run, so callers can add further Where clauses before it reaches the
            // database.
            return filter != null ? _materialRepository.Table.Where(filter) : _materialRepository.Table;
        }

        /// <summary>
        /// Inserts a material
        /// </summary>
        public virtual void InsertMaterial(Material material)
        {
            if (material == null)
                throw new ArgumentNullException("material");

            // DateTime.Now is local server time, not UTC; RecordUpdateDate is not set here and
            // keeps whatever value the caller gave it.
            material.RecordAddedDate = DateTime.Now;
            _materialRepository.Insert(material);
        }

        /// <summary>
        /// Updates a material
        /// </summary>
        public virtual void UpdateMaterial(Material material)
        {
            if (material == null)
                throw new ArgumentNullException("material");

            material.RecordUpdateDate = DateTime.Now;
            _materialRepository.Update(material);
        }

        /// <summary>
        /// Deletes a material: a soft delete unless isHardDelete
        /// </summary>
        public virtual void DeleteMaterial(Material material, bool isHardDelete = false)
        {
            if (material == null)
                throw new ArgumentNullException("material");

            if (!isHardDelete)
            {
                material.IsDeleted = true;
                // Going through UpdateMaterial rather than the repository means a soft delete also
                // stamps RecordUpdateDate, and any override of UpdateMaterial runs here too.
                UpdateMaterial(material);
                return;
            }

            // A hard delete removes the row as it is; IsDeleted is not set first.
            _materialRepository.Delete(material);
        }

        /// <summary>
        /// Gets a material
        /// </summary>
        public virtual Material GetMaterialById(int materialId)
        {
            // Ids of zero or less give null without a repository call.
            if (materialId <= 0)
                return null;

            return _materialRepository.GetById(materialId);
        }

        /// <summary>
        /// Gets a material by its integration id
        /// </summary>
        public virtual Material GetMaterialByIntegrationId(int integrationId)
        {
            // Unlike GetMaterialById, this skips soft-deleted rows but not inactive ones; when
            // several live rows share the integration id, ordering by Id makes the lowest id win,
            // and no match gives null.
            return _materialRepository.Table.Where(x => x.IntegrationId == integrationId && !x.IsDeleted).OrderBy(x => x.Id).FirstOrDefault();
        }

        /// <summary>
        /// Gets a page of the materials that match the filters, by number
        /// </summary>
        public virtual IPagedList<Material> GetAllMaterials(
            int? companyId = null,
            int? materialGroupId = null,
            string materialDescription = null,
            string materialNumber = null,
            bool showActive = true,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            var query = _materialRepository.Table;
            if (companyId.HasValue)
                query = query.Where(x => x.CompanyId == companyId.Value);
            if (materialGroupId.HasValue)
                query = query.Where(x => x.MaterialGroupId == materialGroupId.Value);
            // Blank or whitespace-only text adds no filter; otherwise Contains matches a
            // substring, so "12" matches both "A120" and "312".
            if (!string.IsNullOrWhiteSpace(materialDescription))
                query = query.Where(x => x.MaterialDescription.Contains(materialDescription));
            if (!string.IsNullOrWhiteSpace(materialNumber))
                query = query.Where(x => x.MaterialNumber.Contains(materialNumber));
            // showActive true, the default, hides inactive rows; false does not limit the list to
            // inactive rows but shows active and inactive together.
            if (showActive)
                query = query.Where(x => x.IsActive);
            // Likewise showDeleted true adds deleted rows alongside live ones rather than showing
            // only deleted rows.
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            // ThenBy Id gives every row a fixed place when material numbers repeat, so consecutive
            // pages neither repeat nor skip rows; with the default pageSize of int.MaxValue, page
            // 0 holds every match.
            return new PagedList<Material>(query.OrderBy(x => x.MaterialNumber).ThenBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a page of the caller's query, by number
        /// </summary>
        public virtual IPagedList<Material> GetAllMaterials(IQueryable<Material> query, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The caller's query is paged as given: no IsDeleted or IsActive filter is added, so
            // those are up to the caller.
            return new PagedList<Material>(query.OrderBy(x => x.MaterialNumber).ThenBy(x => x.Id), pageIndex, pageSize);
        }

        #endregion

        #region Material groups

        /// <summary>
        /// Gets the material groups that match the filter (all rows without one)
        /// </summary>
        public virtual IQueryable<MaterialGroup> GetMaterialGroups(Expression<Func<MaterialGroup, bool>> filter = default(Expression<Func<MaterialGroup, bool>>))
        {
            // As with GetMaterials, a null filter returns every group, including deleted and
            // inactive ones.
            return filter != null ? _materialGroupRepository.Table.Where(filter) : _materialGroupRepository.Table;
        }

        /// <summary>
        /// Inserts a material group
        /// </summary>
        public virtual void InsertMaterialGroup(MaterialGroup materialGroup)
        {
            if (materialGroup == null)
                throw new ArgumentNullException("materialGroup");

            // Local time as for materials; only the added date is stamped here.
            materialGroup.RecordAddedDate = DateTime.Now;
            _materialGroupRepository.Insert(materialGroup);
        }

        /// <summary>
        /// Updates a material group
        /// </summary>
        public virtual void UpdateMaterialGroup(MaterialGroup materialGroup)
        {
            if (materialGroup == null)
                throw new ArgumentNullException("materialGroup");

            materialGroup.RecordUpdateDate = DateTime.Now;
            _materialGroupRepository.Update(materialGroup);
        }

        /// <summary>
        /// Deletes a material group: a soft delete unless isHardDelete
        /// </summary>
        public virtual void DeleteMaterialGroup(MaterialGroup materialGroup, bool isHardDelete = false)
        {
            if (materialGroup == null)
                throw new ArgumentNullException("materialGroup");

            if (!isHardDelete)
            {
                materialGroup.IsDeleted = true;
                // As for materials, the soft delete goes through UpdateMaterialGroup and so also
                // stamps RecordUpdateDate.
                UpdateMaterialGroup(materialGroup);
                return;
            }

            // This method does nothing with materials whose MaterialGroupId points at the deleted
            // group.
            _materialGroupRepository.Delete(materialGroup);
        }

        /// <summary>
        /// Gets a material group
        /// </summary>
        public virtual MaterialGroup GetMaterialGroupById(int materialGroupId)
        {
            // Ids of zero or less give null without a repository call, the same as
            // GetMaterialById.
            if (materialGroupId <= 0)
                return null;

            return _materialGroupRepository.GetById(materialGroupId);
        }

        /// <summary>
        /// Gets a page of the material groups that match the filters, by code
        /// </summary>
        public virtual IPagedList<MaterialGroup> GetAllMaterialGroups(
            int? companyId = null,
            string materialGroupDescription = null,
            string materialGroupCode = null,
            bool showActive = true,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            var query = _materialGroupRepository.Table;
            if (companyId.HasValue)
                query = query.Where(x => x.CompanyId == companyId.Value);
            if (!string.IsNullOrWhiteSpace(materialGroupDescription))
                query = query.Where(x => x.MaterialGroupDescription.Contains(materialGroupDescription));
            if (!string.IsNullOrWhiteSpace(materialGroupCode))
                query = query.Where(x => x.MaterialGroupCode.Contains(materialGroupCode));
            // The same rule as for materials: false shows active and inactive groups together.
            if (showActive)
                query = query.Where(x => x.IsActive);
            if (!showDeleted)
                query = query.Where(x => !x.IsDeleted);

            // Sorted by group code, then id, so that paging stays stable when codes repeat.
            return new PagedList<MaterialGroup>(query.OrderBy(x => x.MaterialGroupCode).ThenBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a page of the caller's query, by code
        /// </summary>
        public virtual IPagedList<MaterialGroup> GetAllMaterialGroups(IQueryable<MaterialGroup> query, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // As with the material overload, the caller's query is used with no deleted or active
            // filter added.
            return new PagedList<MaterialGroup>(query.OrderBy(x => x.MaterialGroupCode).ThenBy(x => x.Id), pageIndex, pageSize);
        }

        #endregion
    }
}
