/*
 * Declares how promotions are stored and queried: insert, update, and delete with an optional
 * hard-delete flag. Get returns an IQueryable narrowed by an optional predicate. Pages come either
 * from a predicate or from a query built beforehand.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Promotions;
using System;
using System.Linq;
using System.Linq.Expressions;


namespace CaldeTec.Services.Promotions
{
    /// <summary>
    /// Promosyon interface
    /// </summary>
    public partial interface IPromotionService
    {
        void InsertPromotion(Promotion promotion);

        void UpdatePromotion(Promotion promotion);

        void DeletePromotion(Promotion promotion,
            bool isHardDelete = false);

        IQueryable<Promotion> Get(
            Expression<Func<Promotion, bool>> filter = null);

        IPagedList<Promotion> GetAllPromotions(
            Expression<Func<Promotion, bool>> filter = default(Expression<Func<Promotion, bool>>),
            int pageIndex = 0,
            int pageSize = int.MaxValue);

        /// <summary>
        /// Lets callers page a query taken from Get after adding ordering or further filters. The
        /// pageSize default is int.MaxValue.
        /// </summary>
        IPagedList<Promotion> GetAllPromotions(
            IQueryable<Promotion> query,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
