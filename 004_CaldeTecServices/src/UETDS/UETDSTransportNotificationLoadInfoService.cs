/*
 * Gives UETDSTransportNotificationLoadInfo entities query, paging, single and list insert, update
 * and delete operations, all routed through one injected repository. Get returns the repository
 * table as a deferred IQueryable, narrowed by an optional expression. The paging method orders
 * that query by Id ascending and wraps it in a PagedList. The single insert and the update stamp
 * CreatedOn and UpdatedOn with local time, but the list insert does not. Delete marks IsDeleted
 * and saves through Update by default, and removes the row only when isHardDelete is true.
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
    /// Define methods for UETDSTransportNotificationLoadInfo
    /// </summary>
    public partial interface IUETDSTransportNotificationLoadInfoService
    {
        /// <summary>
        /// Method to get UETDSTransportNotificationLoadInfo by param
        /// </summary>
        /// <param name="filter">UETDSTransportNotificationLoadInfo filter</param>
        /// <returns>UETDSTransportNotificationLoadInfo list</returns>
        IQueryable<UETDSTransportNotificationLoadInfo> Get(Expression<Func<UETDSTransportNotificationLoadInfo, bool>> filter = null);

        /// <summary>
        /// Get all UETDSTransportNotificationLoadInfos
        /// </summary>
        /// <param name="filter">Using to filter data:Ex x => x.Email.Equals(email) || x.FirstName.Equals(firstName)</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UETDSTransportNotificationLoadInfo list</returns>
        IPagedList<UETDSTransportNotificationLoadInfo> GetAllUETDSTransportNotificationLoadInfos(Expression<Func<UETDSTransportNotificationLoadInfo, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Insert a UETDSTransportNotificationLoadInfo
        /// </summary>
        /// <param name="uetdsTransportNotificationLoadInfo">UETDSTransportNotificationLoadInfo</param>
        void InsertUETDSTransportNotificationLoadInfo(UETDSTransportNotificationLoadInfo uetdsTransportNotificationLoadInfo);

        /// <summary>
        /// Insert list UETDSTransportNotificationLoadInfo
        /// </summary>
        /// <param name="uetdsTransportNotificationLoadInfoList">UETDSTransportNotificationLoadInfo</param>
        void InsertUETDSTransportNotificationLoadInfo(List<UETDSTransportNotificationLoadInfo> uetdsTransportNotificationLoadInfoList);

        /// <summary>
        /// Deletes a UETDSTransportNotificationLoadInfo
        /// </summary>
        /// <param name="uetdsTransportNotificationLoadInfo">UETDSTransportNotificationLoadInfo</param>
        void DeleteUETDSTransportNotificationLoadInfo(UETDSTransportNotificationLoadInfo uetdsTransportNotificationLoadInfo, bool isHardDelete = false);

        /// <summary>
        /// Update UETDSTransportNotificationLoadInfo
        /// </summary>
        /// <param name="uetdsTransportNotificationLoadInfo"></param>
        void UpdateUETDSTransportNotificationLoadInfo(UETDSTransportNotificationLoadInfo uetdsTransportNotificationLoadInfo);
    }
    public partial class UETDSTransportNotificationLoadInfoService : IUETDSTransportNotificationLoadInfoService
    {

        #region Fields

        /// <summary>
        /// Holds the single repository every method uses; the service keeps no other state between
        /// calls.
        /// </summary>
        private readonly IRepository<UETDSTransportNotificationLoadInfo> _uetdsTransportNotificationLoadInfoRepository;
        #endregion

        #region Constructor

        /// <summary>
        /// No null check is made on the argument; a null repository throws only when a method later
        /// dereferences it.
        /// </summary>
        public UETDSTransportNotificationLoadInfoService(IRepository<UETDSTransportNotificationLoadInfo> uetdsTransportNotificationLoadInfoRepository)
        {
            _uetdsTransportNotificationLoadInfoRepository = uetdsTransportNotificationLoadInfoRepository;
        }
        #endregion

        /// <summary>
        /// Deletes a UETDSTransportNotificationLoadInfo
        /// </summary>
        /// <param name="uetdsTransportNotificationLoadInfo">UETDSTransportNotificationLoadInfo</param>
        public virtual void DeleteUETDSTransportNotificationLoadInfo(UETDSTransportNotificationLoadInfo uetdsTransportNotificationLoadInfo, bool isHardDelete = false)
        {
            // Null is rejected up front so neither delete path dereferences it.
            if (uetdsTransportNotificationLoadInfo == null)
            {
                throw new ArgumentNullException("uetdsTransportNotificationLoadInfo");
            }
            // With the default false, the row is kept and only IsDeleted is set, so Get and the
            // paging method still return it unless the caller filters on that flag.
            if (!isHardDelete)
            {
                uetdsTransportNotificationLoadInfo.IsDeleted = true;
                // Saved via the repository directly, not via
                // UpdateUETDSTransportNotificationLoadInfo, so a soft delete leaves UpdatedOn as
                // it was.
                _uetdsTransportNotificationLoadInfoRepository.Update(uetdsTransportNotificationLoadInfo);
            }
            else
            {
                // A hard delete removes the row outright; IsDeleted is not touched on this path.
                _uetdsTransportNotificationLoadInfoRepository.Delete(uetdsTransportNotificationLoadInfo);
            }

        }

        /// <summary>
        /// Method to get UETDSTransportNotificationLoadInfo by param
        /// </summary>
        /// <param name="filter">UETDSTransportNotificationLoadInfo filter</param>
        /// <returns>UETDSTransportNotificationLoadInfo list</returns>
        public virtual IQueryable<UETDSTransportNotificationLoadInfo> Get(Expression<Func<UETDSTransportNotificationLoadInfo, bool>> filter = null)
        {
            // A null filter yields the full table; the returned IQueryable is deferred, so the
            // caller can keep composing before anything executes.
            if (filter != null)
            {
                // The expression stays an expression tree inside the query, so it is handled by
                // the repository's query provider when the result is enumerated.
                return _uetdsTransportNotificationLoadInfoRepository.Table.Where(filter);
            }
            return _uetdsTransportNotificationLoadInfoRepository.Table;
        }


        /// <summary>
        /// Get all UETDSTransportNotificationLoadInfos
        /// </summary>
        /// <param name="filter">Using to filter data:Ex x => x.Email.Equals(email) || x.FirstName.Equals(firstName)</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UETDSTransportNotificationLoadInfo list</returns>
        public virtual IPagedList<UETDSTransportNotificationLoadInfo> GetAllUETDSTransportNotificationLoadInfos(Expression<Func<UETDSTransportNotificationLoadInfo, bool>> filter = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Filtering goes through Get, then the Id ascending sort fixes the row order; with the
            // defaults pageIndex 0 and pageSize int.MaxValue the whole filtered set is requested
            // as one page.
            return new PagedList<UETDSTransportNotificationLoadInfo>(Get(filter).OrderBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Insert a UETDSTransportNotificationLoadInfo
        /// </summary>
        /// <param name="uetdsTransportNotificationLoadInfo">UETDSTransportNotificationLoadInfo</param>
        public virtual void InsertUETDSTransportNotificationLoadInfo(UETDSTransportNotificationLoadInfo uetdsTransportNotificationLoadInfo)
        {
            if (uetdsTransportNotificationLoadInfo == null)
            {
                throw new ArgumentNullException("uetdsTransportNotificationLoadInfo");
            }
            // The caller's CreatedOn value, if any, is replaced by local DateTime.Now immediately
            // before the insert.
            uetdsTransportNotificationLoadInfo.CreatedOn = DateTime.Now;
            _uetdsTransportNotificationLoadInfoRepository.Insert(uetdsTransportNotificationLoadInfo);
        }

        /// <summary>
        /// Insert list UETDSTransportNotificationLoadInfo
        /// </summary>
        /// <param name="uetdsTransportNotificationLoadInfoList">UETDSTransportNotificationLoadInfo</param>
        public virtual void InsertUETDSTransportNotificationLoadInfo(List<UETDSTransportNotificationLoadInfo> uetdsTransportNotificationLoadInfoList)
        {
            // An empty list fails here with ArgumentNullException; a null list is not guarded and
            // throws when Count is read.
            if (uetdsTransportNotificationLoadInfoList.Count <= 0)
            {
                throw new ArgumentNullException("uetdsTransportNotificationLoadInfoList");
            }
            // Items are inserted as given: no CreatedOn is stamped on this path, unlike the
            // single-entity overload, so callers must set it themselves if it is wanted.
            _uetdsTransportNotificationLoadInfoRepository.Insert(uetdsTransportNotificationLoadInfoList);
        }


        /// <summary>
        /// Update UETDSTransportNotificationLoadInfo
        /// </summary>
        /// <param name="uetdsTransportNotificationLoadInfo"></param>
        public virtual void UpdateUETDSTransportNotificationLoadInfo(UETDSTransportNotificationLoadInfo uetdsTransportNotificationLoadInfo)
        {
            // The same null guard as the other single-entity methods, applied before the timestamp
            // is written.
            if (uetdsTransportNotificationLoadInfo == null)
            {
                throw new ArgumentNullException("uetdsTransportNotificationLoadInfo");
            }
            // UpdatedOn is set to local DateTime.Now on every call, regardless of what changed;
            // CreatedOn is not modified here.
            uetdsTransportNotificationLoadInfo.UpdatedOn = DateTime.Now;
            _uetdsTransportNotificationLoadInfoRepository.Update(uetdsTransportNotificationLoadInfo);
        }

    }
}
