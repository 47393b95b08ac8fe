namespace CaldeTec.Services.UETDS
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using CaldeTec.Core;
    using CaldeTec.Core.Data;
    using CaldeTec.Core.Domain.UETDS;
    /// <summary>
    /// Define methods for UETDSQueryQueue
    /// </summary>
    public partial interface IUETDSQueryQueueService
    {
        /// <summary>
        /// Method to get UETDSQueryQueue by param
        /// </summary>
        /// <param name="filter">UETDSQueryQueue filter</param>
        /// <returns>UETDSQueryQueue list</returns>
        IQueryable<UETDSQueryQueue> Get(Expression<Func<UETDSQueryQueue, bool>> filter = null);

        /// <summary>
        /// Get all UETDSQueryQueues
        /// </summary>
        /// <param name="filter">Using to filter data:Ex x => x.Email.Equals(email) || x.FirstName.Equals(firstName)</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UETDSQueryQueue list</returns>
        IPagedList<UETDSQueryQueue> GetAllUETDSQueryQueues(Expression<Func<UETDSQueryQueue, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Get all UETDSQueryQueues
        /// </summary>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UETDSQueryQueue list</returns>
        IPagedList<UETDSQueryQueue> GetAllUETDSQueryQueues(IQueryable<UETDSQueryQueue> query, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Insert a UETDSQueryQueue
        /// </summary>
        /// <param name="uetdsQueryQueue">UETDSQueryQueue</param>
        void InsertUETDSQueryQueue(UETDSQueryQueue uetdsQueryQueue);

        /// <summary>
        /// Deletes a UETDSQueryQueue
        /// </summary>
        /// <param name="uetdsQueryQueue">UETDSQueryQueue</param>
        void DeleteUETDSQueryQueue(UETDSQueryQueue uetdsQueryQueue, bool isHardDelete = false);

        /// <summary>
        /// Update UETDSQueryQueue
        /// </summary>
        /// <param name="uetdsQueryQueue"></param>
        void UpdateUETDSQueryQueue(UETDSQueryQueue uetdsQueryQueue);
    }
    public partial class UETDSQueryQueueService : IUETDSQueryQueueService
    {

        #region Fields

        /// <summary>
        /// The only store this service touches; every read and write goes through this repository.
        /// </summary>
        private readonly IRepository<UETDSQueryQueue> _uetdsQueryQueueRepository;
        #endregion

        #region Constructor

        /// <summary>
        /// The repository is supplied by the container, and this class never creates one itself.
        /// </summary>
        public UETDSQueryQueueService(IRepository<UETDSQueryQueue> uetdsQueryQueueRepository)
        {
            _uetdsQueryQueueRepository = uetdsQueryQueueRepository;
        }
        #endregion

        /// <summary>
        /// Deletes a UETDSQueryQueue
        /// </summary>
        /// <param name="uetdsQueryQueue">UETDSQueryQueue</param>
        public virtual void DeleteUETDSQueryQueue(UETDSQueryQueue uetdsQueryQueue, bool isHardDelete = false)
        {
            // A null queue entry is rejected before the repository is reached.
            if (uetdsQueryQueue == null)
            {
                throw new ArgumentNullException("uetdsQueryQueue");
            }
            // The default is a soft delete: the flag is saved and the row stays; only a hard delete
            // removes it.
            uetdsQueryQueue.IsDeleted = true;
            _uetdsQueryQueueRepository.Update(uetdsQueryQueue);
            if (isHardDelete)
                _uetdsQueryQueueRepository.Delete(uetdsQueryQueue);
        }

        /// <summary>
        /// Method to get UETDSQueryQueue by param
        /// </summary>
        /// <param name="filter">UETDSQueryQueue filter</param>
        /// <returns>UETDSQueryQueue list</returns>
        public virtual IQueryable<UETDSQueryQueue> Get(Expression<Func<UETDSQueryQueue, bool>> filter = null)
        {
            // A null filter means no restriction, so the whole table comes back as a query that
            // has not run yet.
            if (filter != null)
            {
                // The filter is added to the query, not run here, so the database does the
                // filtering when the caller enumerates the result.
                return _uetdsQueryQueueRepository.Table.Where(filter);
            }
            // Callers can add further Where, Include or ordering before anything is read.
            return _uetdsQueryQueueRepository.Table;
        }


        /// <summary>
        /// Get all UETDSQueryQueues
        /// </summary>
        /// <param name="filter">Using to filter data:Ex x => x.Email.Equals(email) || x.FirstName.Equals(firstName)</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UETDSQueryQueue list</returns>
        public virtual IPagedList<UETDSQueryQueue> GetAllUETDSQueryQueues(Expression<Func<UETDSQueryQueue, bool>> filter = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Paging needs a fixed order, so rows are sorted by Id ascending before the page is
            // cut. With pageIndex 2 and pageSize 10, rows 21 to 30 in Id order are returned. The
            // default pageSize of int.MaxValue puts every matching row on page 0.
            return new PagedList<UETDSQueryQueue>(Get(filter).OrderBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Get all UETDSQueryQueues
        /// </summary>
        /// <param name="query">UETDSQueryQueue Query content</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UETDSQueryQueue list</returns>
        public virtual IPagedList<UETDSQueryQueue> GetAllUETDSQueryQueues(IQueryable<UETDSQueryQueue> query,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Any ordering the caller put on the query is replaced by Id ascending, so pages stay
            // stable between calls.
            return new PagedList<UETDSQueryQueue>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Insert a UETDSQueryQueue
        /// </summary>
        /// <param name="uetdsQueryQueue">UETDSQueryQueue</param>
        public virtual void InsertUETDSQueryQueue(UETDSQueryQueue uetdsQueryQueue)
        {
            // A null entry is rejected before any field is stamped.
            if (uetdsQueryQueue == null)
            {
                throw new ArgumentNullException("uetdsQueryQueue");
            }
            // CreatedOn is set here from local server time, so any value the caller set is
            // overwritten.
            uetdsQueryQueue.CreatedOn = DateTime.Now;
            _uetdsQueryQueueRepository.Insert(uetdsQueryQueue);
        }

        /// <summary>
        /// Update UETDSQueryQueue
        /// </summary>
        /// <param name="uetdsQueryQueue"></param>
        public virtual void UpdateUETDSQueryQueue(UETDSQueryQueue uetdsQueryQueue)
        {
            // A null entry is rejected before the repository is called.
            if (uetdsQueryQueue == null)
            {
                throw new ArgumentNullException("uetdsQueryQueue");
            }
            // The entity goes to the repository exactly as the caller left it, and no timestamp is
            // set here.
            _uetdsQueryQueueRepository.Update(uetdsQueryQueue);
        }

    }
}
