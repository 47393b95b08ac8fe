/*
 * Declares how promotion types are stored and queried, in the same shape as the promotion service.
 * It has insert, update, delete with an optional hard-delete flag, and a Get with an optional
 * predicate. Two paging overloads take either a predicate or a query the caller built.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Promotions;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CaldeTec.Services.Promotions
{
    /// <summary>
    /// Promosyon türü interface
    /// </summary>
    public partial interface IPromotionTypeService
    {
        void InsertPromotionType(PromotionType promotionType);

        void UpdatePromotionType(PromotionType promotionType);

        /// <summary>
        /// isHardDelete defaults to false, so a hard delete happens only when the caller passes
        /// true.
        /// </summary>
        void DeletePromotionType(PromotionType promotionType,
            bool isHardDelete = false);

        IQueryable<PromotionType> Get(
            Expression<Func<PromotionType, bool>> filter = null);

        IPagedList<PromotionType> GetAllPromotionTypes(
            Expression<Func<PromotionType, bool>> filter = default(Expression<Func<PromotionType, bool>>),
            int pageIndex = 0,
            int pageSize = int.MaxValue);

        /// <summary>
        /// Pages a caller-built query, for example Get with extra ordering. Page 0 and int.MaxValue
        /// are the defaults.
        /// </summary>
        IPagedList<PromotionType> GetAllPromotionTypes(
            IQueryable<PromotionType> query,
            int pageIndex = 0,
            int pageSize = int.MaxValue);
    }
}
