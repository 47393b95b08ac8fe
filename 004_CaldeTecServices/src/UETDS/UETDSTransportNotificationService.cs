namespace CaldeTec.Services.UETDS
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using CaldeTec.Core;
    using CaldeTec.Core.Data;
    using CaldeTec.Core.Domain.UETDS;

    /// <summary>
    /// Define methods for UETDS transport notification
    /// </summary>
    public partial interface IUETDSTransportNotificationService
    {
        /// <summary>
        /// Method to get UETDA transport notifications
        /// </summary>
        /// <param name="filter">uetda transport notification filter</param>
        /// <returns>uetda transport notification list</returns>
        IQueryable<UETDSTransportNotification> Get(Expression<Func<UETDSTransportNotification, bool>> filter = null);

        /// <summary>
        /// Get all uetda transport notifications
        /// </summary>
        /// <param name="filter">Using to filter data:Ex x => x.Email.Equals(email) || x.FirstName.Equals(firstName)</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>uetda transport notification list</returns>
        IPagedList<UETDSTransportNotification> GetAllUETDSTransportNotifications(Expression<Func<UETDSTransportNotification, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Get all uetda transport notifications
        /// </summary>
        /// <param name="query">uetda transport notification Query content</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>uetda transport notification list</returns>
        IPagedList<UETDSTransportNotification> GetAllUETDSTransportNotifications(IQueryable<UETDSTransportNotification> query, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Insert a uetda transport notification
        /// </summary>
        /// <param name="uetdsTransportNotification">uetda transport notification</param>
        void InsertUETDSTransportNotification(UETDSTransportNotification uetdsTransportNotification);

        /// <summary>
        /// Update uetda transport notification
        /// </summary>
        /// <param name="uetdsTransportNotification"></param>
        void UpdateUETDSTransportNotification(UETDSTransportNotification uetdsTransportNotification);

        /// <summary>
        /// Deletes a uetda transport notification
        /// </summary>
        /// <param name="uetdsTransportNotification">uetda transport notification</param>
        void DeleteUETDSTransportNotification(UETDSTransportNotification uetdsTransportNotification, bool isHardDelete = false);
    }

    /// <summary>
    /// Implement <seealso cref="IUETDSTransportNotificationService"/>
    /// </summary>
    public partial class UETDSTransportNotificationService : IUETDSTransportNotificationService
    {

        #region Fields

        /// <summary>
        /// The only store for transport notifications.
        /// </summary>
        private readonly IRepository<UETDSTransportNotification> _uetdsUETDSTransportNotificationRepository;
        #endregion

        #region Constructor

        /// <summary>
        /// The repository is injected by the container and kept for the life of the service.
        /// </summary>
        public UETDSTransportNotificationService(IRepository<UETDSTransportNotification> uetdsUETDSTransportNotificationRepository)
        {
            _uetdsUETDSTransportNotificationRepository = uetdsUETDSTransportNotificationRepository;
        }
        #endregion

        /// <summary>
        /// Insert a uetda transport notification
        /// </summary>
        /// <param name="uetdsTransportNotification">uetda transport notification</param>
        public virtual void InsertUETDSTransportNotification(UETDSTransportNotification uetdsTransportNotification)
        {
            // A null notification is rejected before any field is stamped.
            if (uetdsTransportNotification == null)
            {
                throw new ArgumentNullException("uetdsTransportNotification");
            }

            // CreatedOn is set here in local server time, and any value the caller set is
            // overwritten.
            uetdsTransportNotification.CreatedOn = DateTime.Now;
            _uetdsUETDSTransportNotificationRepository.Insert(uetdsTransportNotification);
        }

        /// <summary>
        /// Update uetda transport notification
        /// </summary>
        /// <param name="uetdsTransportNotification"></param>
        public virtual void UpdateUETDSTransportNotification(UETDSTransportNotification uetdsTransportNotification)
        {
            // A null notification is rejected before the timestamp is set.
            if (uetdsTransportNotification == null)
            {
                throw new ArgumentNullException("uetdsTransportNotification");
            }
            // UpdatedOn is refreshed in local server time on every update, including soft deletes
            // made through this method.
            uetdsTransportNotification.UpdatedOn = DateTime.Now;
            _uetdsUETDSTransportNotificationRepository.Update(uetdsTransportNotification);
        }

        /// <summary>
        /// Deletes a uetda transport notification
        /// </summary>
        /// <param name="uetdsTransportNotification">uetda transport notification</param>
        public virtual void DeleteUETDSTransportNotification(UETDSTransportNotification uetdsTransportNotification, bool isHardDelete = false)
        {
            // A null notification is rejected before either delete path runs.
            if (uetdsTransportNotification == null)
            {
                throw new ArgumentNullException("uetdsTransportNotification");
            }
            // The default is a soft delete that keeps the notification row and only sets its flag.
            if (!isHardDelete)
            {
                // Flagged notifications still come back from Get unless the caller filters on
                // IsDeleted.
                uetdsTransportNotification.IsDeleted = true;
                // The delete path calls the repository directly, so UpdatedOn is not refreshed by
                // a soft delete.
                _uetdsUETDSTransportNotificationRepository.Update(uetdsTransportNotification);
            }
            else
            {
                // A hard delete removes the row itself. Load details and history rows that point
                // at it depend on how the database handles the missing key.
                _uetdsUETDSTransportNotificationRepository.Delete(uetdsTransportNotification);
            }

        }

        /// <summary>
        /// Method to get UETDS Transport Notification
        /// </summary>
        /// <param name="filter">uetda transport notification filter</param>
        /// <returns>uetda transport notification list</returns>
        public virtual IQueryable<UETDSTransportNotification> Get(Expression<Func<UETDSTransportNotification, bool>> filter = null)
        {
            // A null filter returns the whole table as a query that has not run yet.
            if (filter != null)
            {
                // The predicate runs in the database when the caller enumerates the result.
                return _uetdsUETDSTransportNotificationRepository.Table.Where(filter);
            }
            return _uetdsUETDSTransportNotificationRepository.Table;
        }

        /// <summary>
        /// Get all uetda transport notifications
        /// </summary>
        /// <param name="filter">Using to filter data:Ex x => x.Email.Equals(email) || x.FirstName.Equals(firstName)</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>uetda transport notification list</returns>
        public virtual IPagedList<UETDSTransportNotification> GetAllUETDSTransportNotifications(Expression<Func<UETDSTransportNotification, bool>> filter = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // This overload pages in Id ascending order, so page 0 holds the oldest Ids.
            return new PagedList<UETDSTransportNotification>(Get(filter).OrderBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Get all uetda transport notifications
        /// </summary>
        /// <param name="query">uetda transport notification Query content</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>uetda transport notification list</returns>
        public virtual IPagedList<UETDSTransportNotification> GetAllUETDSTransportNotifications(IQueryable<UETDSTransportNotification> query,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Unlike the filter overload, this one sorts by Id descending, so page 0 holds the
            // highest Ids. With pageSize 20, page 0 is the 20 highest Ids in the query. Any
            // ordering on the caller's query is replaced.
            return new PagedList<UETDSTransportNotification>(query.OrderByDescending(x => x.Id), pageIndex, pageSize);
        }
    }
}
