/*
 * Passes BonusType reads and writes straight to a repository, with no caching, events, null checks
 * or timestamp stamping. GetBonusTypeList stacks optional filters on the table and returns one
 * page ordered by CreatedOn, newest first.
 */
using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Payments;

namespace CaldeTec.Services.Payments
{
    public class BonusTypeService : IBonusTypeService
    {
        private readonly IRepository<BonusType> _bonusTypeRepository;

        public BonusTypeService(IRepository<BonusType> bonusTypeRepository)
        {
            _bonusTypeRepository = bonusTypeRepository;
        }

        /// <summary>
        /// Delete
        /// </summary>
        public void DeleteBonusType(BonusType bonusType)
        {
            // Removes the row through the repository; there is no soft-delete path here.
            _bonusTypeRepository.Delete(bonusType);
        }

        public IQueryable<BonusType> Get(System.Linq.Expressions.Expression<Func<BonusType, bool>> filter = null)
        {
            if (filter != null)
                return _bonusTypeRepository.Table.Where(filter);
            return _bonusTypeRepository.Table;
        }

        /// <summary>
        /// Get by id
        /// </summary>
        public BonusType GetBonusTypeById(int id)
        {
            // Yields null when no row has this Id.
            return _bonusTypeRepository.Table.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// Get all
        /// </summary>
        public IPagedList<BonusType> GetBonusTypeList(
           string name = null,
           string description = null,
           int? createdUserId = null,
           bool isDeleted = false,
           DateTime? createdDateFrom = null,
           DateTime? createdDateTo = null,
           int pageIndex = 0,
           int pageSize = int.MaxValue
           )
        {
            var query = _bonusTypeRepository.Table;

            // There is no showDeleted switch here. With isDeleted true only deleted rows are kept.
            // With isDeleted false no deletion filter is applied, so deleted and live types are
            // listed together.
            if (isDeleted)
            {
                query = query.Where(x => x.IsDeleted);
            }

            // Both text filters are trimmed, compared case-insensitively and skipped when null or
            // whitespace. A row must match every term supplied.
            if (!string.IsNullOrWhiteSpace(name))
            {
                query = query.Where(x => x.Name.ToLower().Contains(name.Trim().ToLower()));
            }

            if (!string.IsNullOrWhiteSpace(description))
            {
                query = query.Where(x => x.Description.ToLower().Contains(description.Trim().ToLower()));
            }

            if (createdUserId != null)
            {
                query = query.Where(x => x.CreatedUserId == createdUserId);
            }


            // Created-date bounds are inclusive. With only createdDateFrom set, every row from
            // that moment on is kept.
            if (createdDateFrom.HasValue)
                query = query.Where(x => x.CreatedOn >= createdDateFrom.Value);

            if (createdDateTo.HasValue)
                query = query.Where(x => x.CreatedOn <= createdDateTo.Value);

            var records = new PagedList<BonusType>(query.OrderByDescending(x => x.CreatedOn), pageIndex, pageSize);
            return records;
        }
        /// <summary>
        /// Insert
        /// </summary>
        public void InsertBonusType(BonusType bonusType)
        {
            // CreatedOn is not set here, so the list ordering relies on whatever value the caller
            // put on the entity.
            _bonusTypeRepository.Insert(bonusType);
        }

        /// <summary>
        /// Update
        /// </summary>
        public void UpdateBonusType(BonusType bonusType)
        {
            _bonusTypeRepository.Update(bonusType);
        }
    }
}
