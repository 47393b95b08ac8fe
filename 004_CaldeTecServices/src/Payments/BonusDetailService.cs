/*
 * Wraps a repository of bonus detail records in the same shape as the bonus amount service. Write
 * calls pass straight to the repository, and Get returns a deferred, optionally filtered query.
 * GetBonusDetailList stacks optional filters, including a case-insensitive description search. It
 * returns one page ordered newest first by CreatedOn.
 */
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Payments;
using System;
using System.Linq;

namespace CaldeTec.Services.Payments
{
    public class BonusDetailService : IBonusDetailService
    {
        #region Fields

        private readonly IRepository<BonusDetail> _bonusDetailRepository;

        #endregion

        #region Ctor

        public BonusDetailService(IRepository<BonusDetail> bonusDetailRepository)
        {
            _bonusDetailRepository = bonusDetailRepository;
        }

        #endregion


        public void DeleteBonusDetail(BonusDetail bonusDetail)
        {
            _bonusDetailRepository.Delete(bonusDetail);
        }

        /// <summary>
        /// A null filter yields the full table, deleted rows included. Nothing runs until the
        /// result is enumerated.
        /// </summary>
        public IQueryable<BonusDetail> Get(System.Linq.Expressions.Expression<Func<BonusDetail, bool>> filter = null)
        {
            if (filter != null)
            {
                return _bonusDetailRepository.Table.Where(filter);
            }

            return _bonusDetailRepository.Table;
        }

        /// <summary>
        /// Yields null when no record carries the id.
        /// </summary>
        public BonusDetail GetBonusDetailById(int id)
        {
            return _bonusDetailRepository.Table.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// Every supplied filter narrows the result further (AND). Leaving an argument null or at
        /// its default skips that filter, except isDeleted, which always applies.
        /// </summary>
        public IPagedList<BonusDetail> GetBonusDetailList(int? bonusTypeId = default, int? transportVehicleTypeId = default, string description = null, int? createdUserId = default(int?), bool isDeleted = false, DateTime? createdDateFrom = default, DateTime? createdDateTo = default, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _bonusDetailRepository.Table;

            // As for bonus amounts, isDeleted false limits the result to non-deleted rows;
            // true limits it to deleted rows.
            if (isDeleted)
            {
                query = query.Where(x => x.IsDeleted);
            }
            else
            {
                query = query.Where(x => !x.IsDeleted);
            }

            if (bonusTypeId != null)
            {
                query = query.Where(x => x.BonusTypeId == bonusTypeId.Value);
            }

            if (transportVehicleTypeId != null)
            {
                query = query.Where(x => x.TransportVehicleTypeId == transportVehicleTypeId.Value);
            }

            // A description that is empty or only whitespace is ignored rather than matching
            // everything by substring.
            if (!string.IsNullOrWhiteSpace(description))
            {
                // The search is trimmed, case-insensitive and matches a substring anywhere. For
                // example, "  Fuel " becomes "fuel" and matches "Extra fuel bonus".
                query = query.Where(x => x.Description.ToLower().Contains(description.Trim().ToLower()));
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

            // Ordering comes before paging, so the first page holds the most recently created
            // details.
            return new PagedList<BonusDetail>(query.OrderByDescending(x => x.CreatedOn), pageIndex, pageSize);
        }

        public void InsertBonusDetail(BonusDetail bonusDetail)
        {
            _bonusDetailRepository.Insert(bonusDetail);
        }

        public void UpdateBonusDetail(BonusDetail bonusDetail)
        {
            _bonusDetailRepository.Update(bonusDetail);
        }
    }
}
