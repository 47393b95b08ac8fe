/*
 * Wraps one repository of UETDSTransportNotificationHistory entities with query, paging, insert,
 * update and delete operations. Get builds a deferred IQueryable over the repository table,
 * optionally narrowed by an expression. The paging method sorts that query by Id before wrapping
 * it in a PagedList. Single inserts and updates stamp CreatedOn or UpdatedOn with local
 * DateTime.Now before calling the repository, while the list insert passes its items through
 * unchanged. Deletion is soft by default, saving IsDeleted through the repository's Update, and
 * becomes a real removal only when isHardDelete is true.
 */
namespace CaldeTec.Services.UETDS
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using CaldeTec.Core;
    using CaldeTec.Core.Data;
    using CaldeTec.Core.Domain.UETDS;

    /// <summary>
    /// Define methods for UETDSTransportNotificationHistory
    /// </summary>
    public partial interface IUEDTSTransportNotificationHistoryService
    {
        /// <summary>
        /// Method to get UEDTSTransportNotificationHistory by param
        /// </summary>
        /// <param name="filter">UEDTSTransportNotificationHistory filter</param>
        /// <returns>UEDTSTransportNotificationHistory list</returns>
        IQueryable<UETDSTransportNotificationHistory> Get(Expression<Func<UETDSTransportNotificationHistory, bool>> filter = null);

        /// <summary>
        /// Get all UEDTSTransportNotificationHistories
        /// </summary>
        /// <param name="filter">Using to filter data:Ex x => x.Email.Equals(email) || x.FirstName.Equals(firstName)</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UEDTSTransportNotificationHistory list</returns>
        IPagedList<UETDSTransportNotificationHistory> GetAllUEDTSTransportNotificationHistories(Expression<Func<UETDSTransportNotificationHistory, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Insert a UEDTSTransportNotificationHistory
        /// </summary>
        /// <param name="uetdsTransportNotificationHistory">UEDTSTransportNotificationHistory</param>
        void InsertUEDTSTransportNotificationHistory(UETDSTransportNotificationHistory uetdsTransportNotificationHistory);

        /// <summary>
        /// Insert list UETDSTransportNotificationHistory
        /// </summary>
        /// <param name="uetdsTransportNotificationHistoryList">UETDSTransportNotificationHistory</param>
        void InsertUEDTSTransportNotificationHistory(List<UETDSTransportNotificationHistory> uetdsTransportNotificationHistoryList);

        /// <summary>
        /// Deletes a UEDTSTransportNotificationHistory
        /// </summary>
        /// <param name="uetdsTransportNotificationHistory">UEDTSTransportNotificationHistory</param>
        void DeleteUEDTSTransportNotificationHistory(UETDSTransportNotificationHistory uetdsTransportNotificationHistory, bool isHardDelete = false);

        /// <summary>
        /// Update UEDTSTransportNotificationHistory
        /// </summary>
        /// <param name="uetdsTransportNotificationHistory"></param>
        void UpdateUEDTSTransportNotificationHistory(UETDSTransportNotificationHistory uetdsTransportNotificationHistory);
    }
    public partial class UEDTSTransportNotificationHistoryService : IUEDTSTransportNotificationHistoryService
    {

        #region Fields

        /// <summary>
        /// The only state the service holds; every method reads or writes through this repository,
        /// and nothing is cached between calls.
        /// </summary>
        private readonly IRepository<UETDSTransportNotificationHistory> _uetdsTransportNotificationHistoryRepository;
        #endregion

        #region Constructor

        /// <summary>
        /// The repository is stored as given with no null check, so a null argument only surfaces
        /// when a method first uses the field.
        /// </summary>
        public UEDTSTransportNotificationHistoryService(IRepository<UETDSTransportNotificationHistory> uetdsTransportNotificationHistoryRepository)
        {
            _uetdsTransportNotificationHistoryRepository = uetdsTransportNotificationHistoryRepository;
        }
        #endregion

        /// <summary>
        /// Deletes a UEDTSTransportNotificationHistory
        /// </summary>
        /// <param name="uetdsTransportNotificationHistory">UEDTSTransportNotificationHistory</param>
        public virtual void DeleteUEDTSTransportNotificationHistory(UETDSTransportNotificationHistory uetdsTransportNotificationHistory, bool isHardDelete = false)
        {
            // Checked before any property is touched, so a null entity never reaches either branch
            // below.
            if (uetdsTransportNotificationHistory == null)
            {
                throw new ArgumentNullException("uetdsTransportNotificationHistory");
            }
            // Soft delete is the default: the row stays and is only flagged, so later reads
            // through Get still return it unless the filter tests IsDeleted.
            if (!isHardDelete)
            {
                uetdsTransportNotificationHistory.IsDeleted = true;
                // Saved through the repository directly rather than through
                // UpdateUEDTSTransportNotificationHistory, so UpdatedOn is not restamped on a soft
                // delete.
                _uetdsTransportNotificationHistoryRepository.Update(uetdsTransportNotificationHistory);
            }
            else
            {
                // Reached only when isHardDelete is true; the row is removed through the
                // repository and IsDeleted is not set first.
                _uetdsTransportNotificationHistoryRepository.Delete(uetdsTransportNotificationHistory);
            }

        }

        /// <summary>
        /// Method to get UEDTSTransportNotificationHistory by param
        /// </summary>
        /// <param name="filter">UEDTSTransportNotificationHistory filter</param>
        /// <returns>UEDTSTransportNotificationHistory list</returns>
        public virtual IQueryable<UETDSTransportNotificationHistory> Get(Expression<Func<UETDSTransportNotificationHistory, bool>> filter = null)
        {
            // A null filter returns the whole table; either way the result is a deferred
            // IQueryable, so no query runs until the caller enumerates or pages it.
            if (filter != null)
            {
                // Passing the expression to Queryable.Where keeps it part of the IQueryable, so it
                // is handled by the repository's query provider rather than run over loaded
                // objects.
                return _uetdsTransportNotificationHistoryRepository.Table.Where(filter);
            }
            return _uetdsTransportNotificationHistoryRepository.Table;
        }


        /// <summary>
        /// Get all UEDTSTransportNotificationHistories
        /// </summary>
        /// <param name="filter">Using to filter data:Ex x => x.Email.Equals(email) || x.FirstName.Equals(firstName)</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UEDTSTransportNotificationHistory list</returns>
        public virtual IPagedList<UETDSTransportNotificationHistory> GetAllUEDTSTransportNotificationHistories(Expression<Func<UETDSTransportNotificationHistory, bool>> filter = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Sorts the filtered query by Id ascending before paging, so pages follow Id order;
            // the defaults pageIndex 0 and pageSize int.MaxValue ask for the whole filtered set as
            // a single page.
            return new PagedList<UETDSTransportNotificationHistory>(Get(filter).OrderBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Insert a UEDTSTransportNotificationHistory
        /// </summary>
        /// <param name="uetdsTransportNotificationHistory">UEDTSTransportNotificationHistory</param>
        public virtual void InsertUEDTSTransportNotificationHistory(UETDSTransportNotificationHistory uetdsTransportNotificationHistory)
        {
            if (uetdsTransportNotificationHistory == null)
            {
                throw new ArgumentNullException("uetdsTransportNotificationHistory");
            }
            // Overwrites any CreatedOn the caller set with the local clock time (DateTime.Now, not
            // UTC) just before the insert.
            uetdsTransportNotificationHistory.CreatedOn = DateTime.Now;
            _uetdsTransportNotificationHistoryRepository.Insert(uetdsTransportNotificationHistory);
        }

        /// <summary>
        /// Insert list UETDSTransportNotificationHistory
        /// </summary>
        /// <param name="uetdsTransportNotificationHistoryList">UETDSTransportNotificationHistory</param>
        public virtual void InsertUEDTSTransportNotificationHistory(List<UETDSTransportNotificationHistory> uetdsTransportNotificationHistoryList)
        {
            // An empty list is rejected here with ArgumentNullException; a null list is not
            // checked separately and fails when Count is read.
            if (uetdsTransportNotificationHistoryList.Count <= 0)
            {
                throw new ArgumentNullException("uetdsTransportNotificationHistoryList");
            }
            // The list goes to the repository as given: unlike the single-item overload, no
            // CreatedOn is stamped, so each item keeps whatever value the caller set.
            _uetdsTransportNotificationHistoryRepository.Insert(uetdsTransportNotificationHistoryList);
        }


        /// <summary>
        /// Update UEDTSTransportNotificationHistory
        /// </summary>
        /// <param name="uetdsTransportNotificationHistory"></param>
        public virtual void UpdateUEDTSTransportNotificationHistory(UETDSTransportNotificationHistory uetdsTransportNotificationHistory)
        {
            // Null is rejected before the timestamp is written.
            if (uetdsTransportNotificationHistory == null)
            {
                throw new ArgumentNullException("uetdsTransportNotificationHistory");
            }
            // UpdatedOn takes local DateTime.Now on every call, even if nothing else changed;
            // CreatedOn is not modified here.
            uetdsTransportNotificationHistory.UpdatedOn = DateTime.Now;
            _uetdsTransportNotificationHistoryRepository.Update(uetdsTransportNotificationHistory);
        }

    }
}
