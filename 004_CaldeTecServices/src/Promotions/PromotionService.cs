/*
 * Create, read, update and delete for Promotion rows over one repository. Get builds a deferred
 * query that both GetAllPromotions overloads order and page. Insert and update stamp a local
 * timestamp before calling the repository, and delete either flags the row or removes it.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Promotions;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Promotions
{
    public class PromotionService : IPromotionService
    {
        private readonly IRepository<Promotion> _promotionRepository;

        public PromotionService(IRepository<Promotion> promotionRepository)
        {
            _promotionRepository = promotionRepository;
        }

        /// <summary>
        /// By default this is a soft delete: it sets IsDeleted and updates through the repository
        /// directly, so UpdatedOn is left unchanged. isHardDelete removes the row instead.
        /// </summary>
        public void DeletePromotion(Promotion promotion, bool isHardDelete = false)
        {
            if (promotion == null)
            {
                throw new ArgumentNullException("promotion");
            }

            if (isHardDelete)
            {
                _promotionRepository.Delete(promotion);
                return;
            }

            promotion.IsDeleted = true;
            _promotionRepository.Update(promotion);
        }

        /// <summary>
        /// Returns the query unexecuted. A null filter yields the whole table, soft-deleted rows
        /// included.
        /// </summary>
        public IQueryable<Promotion> Get(Expression<Func<Promotion, bool>> filter = null)
        {
            if (filter != null)
            {
                return _promotionRepository.Table.Where(filter);
            }

            return _promotionRepository.Table;
        }

        public IPagedList<Promotion> GetAllPromotions(Expression<Func<Promotion, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = Get(filter);
            // Orders by ascending Id. The default pageSize of int.MaxValue puts all rows on page
            // 0.
            var promotions = new PagedList<Promotion>(query.OrderBy(x => x.Id), pageIndex, pageSize);
            return promotions;
        }

        public IPagedList<Promotion> GetAllPromotions(IQueryable<Promotion> query, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // This overload sorts by Id descending, unlike the filter overload, so the newest ids
            // come first.
            var promotions = new PagedList<Promotion>(query.OrderByDescending(x => x.Id), pageIndex, pageSize);
            return promotions;
        }

        public void InsertPromotion(Promotion promotion)
        {
            if (promotion == null)
            {
                throw new ArgumentNullException("promotion");
            }

            // Stamped with the server's local time, not UTC.
            promotion.CreatedOn = DateTime.Now;
            _promotionRepository.Insert(promotion);
        }

        public void UpdatePromotion(Promotion promotion)
        {
            if (promotion == null)
            {
                throw new ArgumentNullException("promotion");
            }

            promotion.UpdatedOn = DateTime.Now;
            _promotionRepository.Update(promotion);
        }
    }
}
