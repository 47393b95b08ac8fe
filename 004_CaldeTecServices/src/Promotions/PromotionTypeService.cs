/*
 * Create, read, update and delete for PromotionType rows over one repository. Get returns a
 * deferred, optionally filtered query, and both GetAllPromotionTypes overloads order it by
 * ascending Id and page it. Insert and update stamp local timestamps, and delete either flags or
 * removes the row.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Promotions;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Promotions
{
    public class PromotionTypeService : IPromotionTypeService
    {
        private readonly IRepository<PromotionType> _promotionTypeRepository;

        public PromotionTypeService(IRepository<PromotionType> promotionTypeRepository)
        {
            _promotionTypeRepository = promotionTypeRepository;
        }

        /// <summary>
        /// Soft delete by default: sets IsDeleted and updates through the repository without
        /// touching UpdatedOn. isHardDelete removes the row.
        /// </summary>
        public void DeletePromotionType(PromotionType promotionType, bool isHardDelete = false)
        {
            if (promotionType == null)
            {
                throw new ArgumentNullException("promotion type");
            }

            if (isHardDelete)
            {
                _promotionTypeRepository.Delete(promotionType);
                return;
            }

            promotionType.IsDeleted = true;
            _promotionTypeRepository.Update(promotionType);
        }

        /// <summary>
        /// The query is not executed here. Without a filter it covers every row, including
        /// soft-deleted ones.
        /// </summary>
        public IQueryable<PromotionType> Get(Expression<Func<PromotionType, bool>> filter = null)
        {
            if (filter != null)
            {
                return _promotionTypeRepository.Table.Where(filter);
            }

            return _promotionTypeRepository.Table;
        }

        public IPagedList<PromotionType> GetAllPromotionTypes(Expression<Func<PromotionType, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = Get(filter);
            // With the default pageSize of int.MaxValue, page 0 holds every matching row.
            var promotionTypes = new PagedList<PromotionType>(query.OrderBy(x => x.Id), pageIndex, pageSize);
            return promotionTypes;
        }

        public IPagedList<PromotionType> GetAllPromotionTypes(IQueryable<PromotionType> query, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The caller's query is re-sorted by ascending Id, so any ordering it already carried
            // is replaced.
            var promotionTypes = new PagedList<PromotionType>(query.OrderBy(x => x.Id), pageIndex, pageSize);
            return promotionTypes;
        }

        public void InsertPromotionType(PromotionType promotionType)
        {
            if (promotionType == null)
            {
                throw new ArgumentNullException("promotion type");
            }

            // CreatedOn uses local server time.
            promotionType.CreatedOn = DateTime.Now;
            _promotionTypeRepository.Insert(promotionType);
        }

        public void UpdatePromotionType(PromotionType promotionType)
        {
            if (promotionType == null)
            {
                throw new ArgumentNullException("promotion type");
            }

            // UpdatedOn uses local server time.
            promotionType.UpdatedOn = DateTime.Now;
            _promotionTypeRepository.Update(promotionType);
        }
    }
}
