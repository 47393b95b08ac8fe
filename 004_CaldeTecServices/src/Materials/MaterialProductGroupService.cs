using System;
using System.Linq;
using System.Linq.Expressions;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Materials;

namespace CaldeTec.Services.Materials
{
    /// <summary>
    /// Material product group service; no cache, every read goes to the repository.
    /// </summary>
    public partial class MaterialProductGroupService : IMaterialProductGroupService
    {
        #region Fields

        private readonly IRepository<MaterialProductGroup> _materialProductGroupRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public MaterialProductGroupService(IRepository<MaterialProductGroup> materialProductGroupRepository)
        {
            this._materialProductGroupRepository = materialProductGroupRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a product group
        /// </summary>
        public virtual void InsertMaterialProductGroup(MaterialProductGroup materialProductGroup)
        {
            if (materialProductGroup == null)
                throw new ArgumentNullException("materialProductGroup");

            materialProductGroup.CreatedOn = DateTime.Now;
            _materialProductGroupRepository.Insert(materialProductGroup);
        }

        /// <summary>
        /// Updates a product group
        /// </summary>
        public virtual void UpdateMaterialProductGroup(MaterialProductGroup materialProductGroup)
        {
            if (materialProductGroup == null)
                throw new ArgumentNullException("materialProductGroup");

            materialProductGroup.UpdatedOn = DateTime.Now;
            _materialProductGroupRepository.Update(materialProductGroup);
        }

        /// <summary>
        /// Deletes a product group: a soft delete unless isHardDelete
        /// </summary>
        public virtual void DeleteMaterialProductGroup(MaterialProductGroup materialProductGroup, bool isHardDelete = false)
        {
            if (materialProductGroup == null)
                throw new ArgumentNullException("materialProductGroup");

            if (!isHardDelete)
            {
                materialProductGroup.IsDeleted = true;
                _materialProductGroupRepository.Update(materialProductGroup);
                return;
            }

            _materialProductGroupRepository.Delete(materialProductGroup);
        }

        /// <summary>
        /// Gets the product groups that match the filter (all rows without one)
        /// </summary>
        public virtual IQueryable<MaterialProductGroup> Get(Expression<Func<MaterialProductGroup, bool>> filter = null)
        {
            return filter != null ? _materialProductGroupRepository.Table.Where(filter) : _materialProductGroupRepository.Table;
        }

        /// <summary>
        /// Gets a page of the product groups that match the filter, by id
        /// </summary>
        public virtual IPagedList<MaterialProductGroup> GetAllMaterialProductGroups(
            Expression<Func<MaterialProductGroup, bool>> filter = default(Expression<Func<MaterialProductGroup, bool>>),
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            return new PagedList<MaterialProductGroup>(Get(filter).OrderBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a page of the caller's query, by id
        /// </summary>
        public virtual IPagedList<MaterialProductGroup> GetAllMaterialProductGroups(
            IQueryable<MaterialProductGroup> query,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            return new PagedList<MaterialProductGroup>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }

        #endregion
    }
}
