/*
 * Provides create, read, update and delete operations for transport notification status records
 * through one injected repository. Get builds a query over the repository table, filtered by an
 * expression when one is given. Both paging methods order that query by Id before wrapping it in a
 * PagedList. Insert and update stamp CreatedOn or UpdatedOn with local time before passing the
 * entity to the repository. Delete either flags the entity as deleted and updates it, or removes
 * it outright.
 */
using System;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.UETDS;

namespace CaldeTec.Services.UETDS
{
    public class UETDSTransportNotificationStatusService : IUETDSTransportNotificationStatusService
    {
        private readonly IRepository<UETDSTransportNotificationStatus> _uetdsTransportNotificationStatusRepository;

        public UETDSTransportNotificationStatusService(IRepository<UETDSTransportNotificationStatus> uetdsTransportNotificationStatusRepository)
        {
            _uetdsTransportNotificationStatusRepository = uetdsTransportNotificationStatusRepository;
        }

        /// <summary>
        /// Soft delete is the default: the row stays in the table with IsDeleted set, and Get does
        /// not exclude it unless the caller's filter does.
        /// </summary>
        public void DeleteUETDSTransportNotificationStatus(UETDSTransportNotificationStatus uetdsTransportNotificationStatus, bool isHardDelete = false)
        {
            if (uetdsTransportNotificationStatus == null)
            {
                throw new ArgumentNullException(nameof(uetdsTransportNotificationStatus));
            }

            if (!isHardDelete)
            {
                uetdsTransportNotificationStatus.IsDeleted = true;
                _uetdsTransportNotificationStatusRepository.Update(uetdsTransportNotificationStatus);
            }
            else
            {
                _uetdsTransportNotificationStatusRepository.Delete(uetdsTransportNotificationStatus);
            }
        }

        /// <summary>
        /// Returns a deferred query, so nothing runs against the store until the caller enumerates
        /// it; a null filter yields the whole table.
        /// </summary>
        public IQueryable<UETDSTransportNotificationStatus> Get(System.Linq.Expressions.Expression<Func<UETDSTransportNotificationStatus, bool>> filter = null)
        {
            if (filter != null)
            {
                return _uetdsTransportNotificationStatusRepository.Table.Where(filter);
            }

            return _uetdsTransportNotificationStatusRepository.Table;
        }

        public IPagedList<UETDSTransportNotificationStatus> GetAllUETDSTransportNotificationStatuses(System.Linq.Expressions.Expression<Func<UETDSTransportNotificationStatus, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = Get(filter);

            // Ordering by Id keeps page contents stable between calls, and the default pageSize of
            // int.MaxValue asks for all matches in one page.
            return new PagedList<UETDSTransportNotificationStatus>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Takes an already composed query, such as one from Get with further Where clauses, and
        /// applies the same Id ordering and paging.
        /// </summary>
        public IPagedList<UETDSTransportNotificationStatus> GetAllUETDSTransportNotificationStatuses(IQueryable<UETDSTransportNotificationStatus> query, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return new PagedList<UETDSTransportNotificationStatus>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }

        public void InsertUETDSTransportNotificationStatus(UETDSTransportNotificationStatus uetdsTransportNotificationStatus)
        {
            if (uetdsTransportNotificationStatus == null)
            {
                throw new ArgumentNullException(nameof(uetdsTransportNotificationStatus));
            }

            // DateTime.Now is the server's local time, not UTC.
            uetdsTransportNotificationStatus.CreatedOn = DateTime.Now;
            _uetdsTransportNotificationStatusRepository.Insert(uetdsTransportNotificationStatus);
        }

        public void UpdateUETDSTransportNotificationStatus(UETDSTransportNotificationStatus uetdsTransportNotificationStatus)
        {
            if (uetdsTransportNotificationStatus == null)
            {
                throw new ArgumentNullException(nameof(uetdsTransportNotificationStatus));
            }

            // The soft delete path calls the repository directly, so it does not refresh
            // UpdatedOn.
            uetdsTransportNotificationStatus.UpdatedOn = DateTime.Now;
            _uetdsTransportNotificationStatusRepository.Update(uetdsTransportNotificationStatus);
        }
    }
}
