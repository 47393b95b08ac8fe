/*
 * Reads and writes Bonus rows through a repository. Inserts and updates first stamp a local-time
 * timestamp and write the row. They then clear every cache entry whose key starts with
 * "TMS.Bonus." and finally publish an inserted or updated event, in that order. Deletion goes to
 * the repository only, with no null check, cache clearing or event. Reads go to the repository
 * table directly: Get and GetBonusById return a query or a single row, and GetBonusList stacks
 * optional filters into one query before paging it.
 */
using CaldeTec.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Services.Events;
using System;
using System.Linq;

namespace CaldeTec.Services.Payments
{
    public class BonusService : IBonusService
    {
        #region Constants
        private const string BNS_BY_ID_KEY = "TMS.Bonus.id-{0}";
        private const string BNS_PATTERN_KEY = "TMS.Bonus.";
        #endregion

        #region Fields
        private readonly IRepository<Bonus> _bonusRepository;
        private readonly ICacheManager _cacheManager;
        private readonly IEventPublisher _eventPublisher;
        #endregion

        #region Ctor
        public BonusService(IRepository<Bonus> bonusRepository,
            ICacheManager cacheManager,
            IEventPublisher eventPublisher)
        {
            _bonusRepository = bonusRepository;
            _cacheManager = cacheManager;
            _eventPublisher = eventPublisher;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Delete
        /// </summary>
        public void DeleteBonus(Bonus bonus)
        {
            _bonusRepository.Delete(bonus);

        }

        /// <summary>
        /// Returns a deferred query. The filter is an expression tree, so it becomes part of the
        /// repository query rather than running in memory, and a null filter gives the whole table.
        /// </summary>
        public IQueryable<Bonus> Get(System.Linq.Expressions.Expression<Func<Bonus, bool>> filter = null)
        {
            if (filter != null)
                return _bonusRepository.Table.Where(filter);
            return _bonusRepository.Table;
        }

        /// <summary>
        /// Get by id
        /// </summary>
        public Bonus GetBonusById(int id)
        {
            // Looks for the first row whose Id matches and yields null when none does.
            return _bonusRepository.Table.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// Get all
        /// </summary>
        public IPagedList<Bonus> GetBonusList(
            int? transportDestinationId = null,
            string name = null,
            int? createdUserId = null,
            bool isDeleted = false,
            DateTime? expireDateFrom = null,
            DateTime? expireDateTo = null,
            DateTime? createdDateFrom = null,
            DateTime? createdDateTo = null,
            DateTime? startDateValidity = null,
            DateTime? endDateValidity = null,
            bool showDeleted = false,
            int pageIndex = 0,
            int pageSize = int.MaxValue
            )
        {
            var query = _bonusRepository.Table;

            // Soft-deleted rows are hidden by default, and showDeleted or isDeleted lifts that condition.
            if (!showDeleted && !isDeleted)
            {
                query = query.Where(x => !x.IsDeleted);
            }
            // With isDeleted set, only deleted rows remain, whatever showDeleted is. With
            // showDeleted alone, deleted and live rows both come back.
            if (isDeleted)
            {
                query = query.Where(x => x.IsDeleted);
            }

            // Matches by case-insensitive containment on the trimmed term, so " Fuel " matches
            // "Fuel bonus". A null or whitespace-only name adds no filter.
            if (!string.IsNullOrWhiteSpace(name))
            {
                query = query.Where(x => x.Name.ToLower().Contains(name.Trim().ToLower()));
            }

            if (transportDestinationId != null)
            {
                query = query.Where(x => x.TransportDestinationId == transportDestinationId);
            }

            if (createdUserId != null)
            {
                query = query.Where(x => x.CreatedUserId == createdUserId);
            }


            if (createdDateFrom.HasValue)
                query = query.Where(x => x.CreatedOn >= createdDateFrom.Value);

            if (createdDateTo.HasValue)
                query = query.Where(x => x.CreatedOn <= createdDateTo.Value);

            // Both validity bounds are inclusive and test different columns. A row must start on
            // or after startDateValidity and end on or before endDateValidity, so its whole span
            // lies inside the window.
            if (startDateValidity.HasValue)
            {
                query = query.Where(x => x.StartDate >= startDateValidity.Value);
            }
            if (endDateValidity.HasValue)
            {
                query = query.Where(x => x.EndDate <= endDateValidity.Value);
            }

            // Orders by newest CreatedOn first. The default pageSize of int.MaxValue puts every
            // match on page 0.
            var records = new PagedList<Bonus>(query.OrderByDescending(x => x.CreatedOn), pageIndex, pageSize);
            return records;
        }

        /// <summary>
        /// Insert
        /// </summary>
        public void InsertBonus(Bonus bonus)
        {
            if (bonus == null)
                throw new ArgumentNullException("bonus");

            // DateTime.Now is local time and is set before the insert, so the stored row carries
            // it.
            bonus.CreatedOn = DateTime.Now;
            _bonusRepository.Insert(bonus);
            // Clearing by prefix drops every cached Bonus entry, not only this row's.
            _cacheManager.RemoveByPattern(BNS_PATTERN_KEY);
            
            _eventPublisher.EntityInserted(bonus);
        }

        /// <summary>
        /// Update
        /// </summary>
        public void UpdateBonus(Bonus bonus)
        {
            if (bonus == null)
                throw new ArgumentNullException("bonus");

            bonus.UpdatedOn = DateTime.Now;
            _bonusRepository.Update(bonus);
            _cacheManager.RemoveByPattern(BNS_PATTERN_KEY);
            
            _eventPublisher.EntityUpdated(bonus);
        }
        #endregion
    }
}
