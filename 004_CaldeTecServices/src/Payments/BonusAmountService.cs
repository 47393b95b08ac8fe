/*
 * Wraps a repository of bonus amount records. Insert, update and delete calls pass straight to
 * that repository, and the read methods build queries over its Table. Get hands back a deferred
 * query that runs only when the caller enumerates it. GetBonusAmountList stacks optional filters
 * and returns one page of matches, newest first by CreatedOn.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Payments;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Payments
{
    public class BonusAmountService : IBonusAmountService
    {
        #region Fields

        private readonly IRepository<BonusAmount> _bonusAmountRepository;

        #endregion

        #region Ctor

        public BonusAmountService(IRepository<BonusAmount> bonusAmountRepository)
        {
            _bonusAmountRepository = bonusAmountRepository;
        }

        #endregion

        public void DeleteBonusAmount(BonusAmount bonusAmount)
        {
            _bonusAmountRepository.Delete(bonusAmount);
        }

        /// <summary>
        /// A null filter returns the whole table with no condition, including deleted rows. The
        /// query is only composed here, not run.
        /// </summary>
        public IQueryable<BonusAmount> Get(System.Linq.Expressions.Expression<Func<BonusAmount, bool>> filter = null)
        {
            if (filter != null)
            {
                return _bonusAmountRepository.Table.Where(filter);
            }

            return _bonusAmountRepository.Table;
        }

        public BonusAmount GetBonusAmountById(int id)
        {
            // Returns null when no row has this id.
            return _bonusAmountRepository.Table.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// Each argument that is not null adds one Where, so all filters combine with AND. For
        /// example, expireDateFrom 1 January and expireDateTo 31 January keep rows expiring in
        /// January, with both ends inclusive. With the default pageSize of int.MaxValue, the first
        /// page holds every match.
        /// </summary>
        public IPagedList<BonusAmount> GetBonusAmountList(int? bonusDetailId = default, DateTime? expireDateFrom = default, DateTime? expireDateTo = default, int? createdUserId = default(int?), bool isDeleted = false, DateTime? createdDateFrom = default, DateTime? createdDateTo = default, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _bonusAmountRepository.Table;

            // This filter is always applied. The default false returns only rows that are not
            // deleted, true returns only deleted rows, and no call returns both.
            query = query.Where(x => x.IsDeleted == isDeleted);

            if (bonusDetailId != null)
            {
                query = query.Where(x => x.BonusDetailId == bonusDetailId.Value);
            }

            if (expireDateFrom != null)
            {
                // Whenever either expiry bound is given, rows with no ExpireDate are dropped.
                query = query.Where(x => x.ExpireDate != null)
                    .Where(x => x.ExpireDate >= expireDateFrom.Value);
            }

            if (expireDateTo != null)
            {
                query = query.Where(x => x.ExpireDate != null)
                    .Where(x => x.ExpireDate <= expireDateTo.Value);
            }

            if (createdUserId != null)
            {
                query = query.Where(x => x.CreatedUserId == createdUserId);
            }

            if (createdDateFrom != null)
            {
                query = query.Where(x => x.CreatedOn >= createdDateFrom.Value);
            }

            if (createdDateTo != null)
            {
                query = query.Where(x => x.CreatedOn <= createdDateTo.Value);
            }

            // Sorting happens before paging, so pageIndex 0 holds the newest records.
            return new PagedList<BonusAmount>(query.OrderByDescending(x => x.CreatedOn), pageIndex, pageSize);
        }

        public void InsertBonusAmount(BonusAmount bonusAmount)
        {
            _bonusAmountRepository.Insert(bonusAmount);
        }

        /// <summary>
        /// The whole list goes to the repository's collection overload in one call, not through
        /// InsertBonusAmount item by item.
        /// </summary>
        public void InsertBonusAmountList(List<BonusAmount> bonusAmountList)
        {
            _bonusAmountRepository.Insert(bonusAmountList);
        }

        public void UpdateBonusAmount(BonusAmount bonusAmount)
        {
            _bonusAmountRepository.Update(bonusAmount);
        }

        public void UpdateBonusAmountList(List<BonusAmount> bonusAmountList)
        {
            _bonusAmountRepository.Update(bonusAmountList);
        }
    }
}
