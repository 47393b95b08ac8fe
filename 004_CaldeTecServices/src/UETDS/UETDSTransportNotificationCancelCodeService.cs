/*
 * Provides query, paging, insert, update and delete operations for
 * UETDSTransportNotificationCancelCode entities over one injected repository. Get yields a
 * deferred IQueryable of the table, optionally narrowed by an expression. Both paging overloads
 * sort by Id ascending and hand the result to PagedList: one starts from Get, the other from a
 * query the caller built. Insert and update stamp CreatedOn or UpdatedOn with local time before
 * calling the repository. Delete flags IsDeleted and saves it unless a hard delete is requested,
 * in which case the row is removed.
 */
namespace CaldeTec.Services.UETDS
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using CaldeTec.Core;
    using CaldeTec.Core.Data;
    using CaldeTec.Core.Domain.UETDS;

    /// <summary>
    /// Define methods for UETDSTransportNotificationCancelCode
    /// </summary>
    public partial interface IUETDSTransportNotificationCancelCodeService
    {
        /// <summary>
        /// Method to get UETDSTransportNotificationCancelCode by param
        /// </summary>
        /// <param name="filter">UETDSTransportNotificationCancelCode filter</param>
        /// <returns>UETDSTransportNotificationCancelCode list</returns>
        IQueryable<UETDSTransportNotificationCancelCode> Get(Expression<Func<UETDSTransportNotificationCancelCode, bool>> filter = null);

        /// <summary>
        /// Get all UEDTSTransportNotificationCancelCodes
        /// </summary>
        /// <param name="filter">Using to filter data:Ex x => x.Email.Equals(email) || x.FirstName.Equals(firstName)</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UEDTSTransportNotificationCancelCode list</returns>
        IPagedList<UETDSTransportNotificationCancelCode> GetAllUEDTSTransportNotificationCancelCodes(Expression<Func<UETDSTransportNotificationCancelCode, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Get all UEDTSTransportNotificationCancelCodes
        /// </summary>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UEDTSTransportNotificationCancelCode list</returns>
        IPagedList<UETDSTransportNotificationCancelCode> GetAllUEDTSTransportNotificationCancelCodes(IQueryable<UETDSTransportNotificationCancelCode> query, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Insert a UEDTSTransportNotificationCancelCode
        /// </summary>
        /// <param name="uetdsTransportNotificationCancelCode">UEDTSTransportNotificationCancelCode</param>
        void InsertUEDTSTransportNotificationCancelCode(UETDSTransportNotificationCancelCode uetdsTransportNotificationCancelCode);

        /// <summary>
        /// Deletes a UEDTSTransportNotificationCancelCode
        /// </summary>
        /// <param name="uetdsTransportNotificationCancelCode">UEDTSTransportNotificationCancelCode</param>
        void DeleteUEDTSTransportNotificationCancelCode(UETDSTransportNotificationCancelCode uetdsTransportNotificationCancelCode, bool isHardDelete = false);

        /// <summary>
        /// Update UEDTSTransportNotificationCancelCode
        /// </summary>
        /// <param name="uetdsTransportNotificationCancelCode"></param>
        void UpdateUEDTSTransportNotificationCancelCode(UETDSTransportNotificationCancelCode uetdsTransportNotificationCancelCode);
    }
    public partial class UETDSTransportNotificationCancelCodeService : IUETDSTransportNotificationCancelCodeService
    {

        #region Fields

        /// <summary>
        /// The class's sole dependency and sole state; all reads and writes here go through it.
        /// </summary>
        private readonly IRepository<UETDSTransportNotificationCancelCode> _uetdsTransportNotificationCancelCodeRepository;
        #endregion

        #region Constructor

        /// <summary>
        /// The repository is stored without a null check; a null value fails later, on first use.
        /// </summary>
        public UETDSTransportNotificationCancelCodeService(IRepository<UETDSTransportNotificationCancelCode> uetdsTransportNotificationCancelCodeRepository)
        {
            _uetdsTransportNotificationCancelCodeRepository = uetdsTransportNotificationCancelCodeRepository;
        }
        #endregion

        /// <summary>
        /// Deletes a UEDTSTransportNotificationCancelCode
        /// </summary>
        /// <param name="uetdsTransportNotificationCancelCode">UEDTSTransportNotificationCancelCode</param>
        public virtual void DeleteUEDTSTransportNotificationCancelCode(UETDSTransportNotificationCancelCode uetdsTransportNotificationCancelCode, bool isHardDelete = false)
        {
            // The guard runs first, so neither delete branch sees a null entity.
            if (uetdsTransportNotificationCancelCode == null)
            {
                throw new ArgumentNullException("uetdsTransportNotificationCancelCode");
            }
            // isHardDelete defaults to false, so a plain call such as
            // DeleteUEDTSTransportNotificationCancelCode(code) keeps the row, sets IsDeleted and
            // calls Update.
            if (!isHardDelete)
            {
                uetdsTransportNotificationCancelCode.IsDeleted = true;
                // Goes straight to the repository, so UpdatedOn stays unchanged on a soft delete,
                // unlike a call to UpdateUEDTSTransportNotificationCancelCode.
                _uetdsTransportNotificationCancelCodeRepository.Update(uetdsTransportNotificationCancelCode);
            }
            else
            {
                // Reached only with isHardDelete true; the entity is removed through the
                // repository and its IsDeleted flag is not set first.
                _uetdsTransportNotificationCancelCodeRepository.Delete(uetdsTransportNotificationCancelCode);
            }

        }

        /// <summary>
        /// Method to get UEDTSTransportNotificationCancelCode by param
        /// </summary>
        /// <param name="filter">UEDTSTransportNotificationCancelCode filter</param>
        /// <returns>UEDTSTransportNotificationCancelCode list</returns>
        public virtual IQueryable<UETDSTransportNotificationCancelCode> Get(Expression<Func<UETDSTransportNotificationCancelCode, bool>> filter = null)
        {
            // Without a filter the raw table query is returned; nothing here excludes rows flagged
            // IsDeleted, so soft-deleted codes appear unless the filter rules them out.
            if (filter != null)
            {
                // Where composes the expression into the deferred query; it is evaluated only when
                // the result is enumerated.
                return _uetdsTransportNotificationCancelCodeRepository.Table.Where(filter);
            }
            return _uetdsTransportNotificationCancelCodeRepository.Table;
        }


        /// <summary>
        /// Get all UEDTSTransportNotificationCancelCodes
        /// </summary>
        /// <param name="filter">Using to filter data:Ex x => x.Email.Equals(email) || x.FirstName.Equals(firstName)</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UEDTSTransportNotificationCancelCode list</returns>
        public virtual IPagedList<UETDSTransportNotificationCancelCode> GetAllUEDTSTransportNotificationCancelCodes(Expression<Func<UETDSTransportNotificationCancelCode, bool>> filter = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Delegates filtering to Get, so a null filter pages over the whole table; the Id
            // ascending sort gives the pages a fixed row order.
            return new PagedList<UETDSTransportNotificationCancelCode>(Get(filter).OrderBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Get all UEDTSTransportNotificationCancelCodes
        /// </summary>
        /// <param name="query">UEDTSTransportNotificationCancelCode Query content</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UEDTSTransportNotificationCancelCode list</returns>
        public virtual IPagedList<UETDSTransportNotificationCancelCode> GetAllUEDTSTransportNotificationCancelCodes(IQueryable<UETDSTransportNotificationCancelCode> query,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // For a caller-built query, this OrderBy becomes the primary sort, so any ordering
            // already on the query no longer decides page order. The query itself is not
            // null-checked.
            return new PagedList<UETDSTransportNotificationCancelCode>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Insert a UEDTSTransportNotificationCancelCode
        /// </summary>
        /// <param name="uetdsTransportNotificationCancelCode">UEDTSTransportNotificationCancelCode</param>
        public virtual void InsertUEDTSTransportNotificationCancelCode(UETDSTransportNotificationCancelCode uetdsTransportNotificationCancelCode)
        {
            // Rejected before the timestamp is written, so a null entity never reaches the
            // repository.
            if (uetdsTransportNotificationCancelCode == null)
            {
                throw new ArgumentNullException("uetdsTransportNotificationCancelCode");
            }
            // Any CreatedOn supplied by the caller is replaced with local DateTime.Now at insert
            // time.
            uetdsTransportNotificationCancelCode.CreatedOn = DateTime.Now;
            _uetdsTransportNotificationCancelCodeRepository.Insert(uetdsTransportNotificationCancelCode);
        }

        /// <summary>
        /// Update UEDTSTransportNotificationCancelCode
        /// </summary>
        /// <param name="uetdsTransportNotificationCancelCode"></param>
        public virtual void UpdateUEDTSTransportNotificationCancelCode(UETDSTransportNotificationCancelCode uetdsTransportNotificationCancelCode)
        {
            // The same null guard as insert and delete.
            if (uetdsTransportNotificationCancelCode == null)
            {
                throw new ArgumentNullException("uetdsTransportNotificationCancelCode");
            }
            // UpdatedOn takes local DateTime.Now on each update; CreatedOn is not modified here.
            uetdsTransportNotificationCancelCode.UpdatedOn = DateTime.Now;
            _uetdsTransportNotificationCancelCodeRepository.Update(uetdsTransportNotificationCancelCode);
        }

    }
}
