namespace CaldeTec.Services.UETDS
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using CaldeTec.Core;
    using CaldeTec.Core.Data;
    using CaldeTec.Core.Domain.UETDS;

    /// <summary>
    /// Define methods for UETDSLoadType
    /// </summary>
    public partial interface IUETDSLoadTypeService
    {
        /// <summary>
        /// Method to get UETDSLoadType by param
        /// </summary>
        /// <param name="filter">UETDSLoadType filter</param>
        /// <returns>UETDSLoadType list</returns>
        IQueryable<UETDSLoadType> Get(Expression<Func<UETDSLoadType, bool>> filter = null);

        /// <summary>
        /// Get all UETDSLoadTypes
        /// </summary>
        /// <param name="filter">Using to filter data:Ex x => x.Email.Equals(email) || x.FirstName.Equals(firstName)</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UETDSLoadType list</returns>
        IPagedList<UETDSLoadType> GetAllUETDSLoadTypes(Expression<Func<UETDSLoadType, bool>> filter = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Get all UETDSLoadTypes
        /// </summary>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UETDSLoadType list</returns>
        IPagedList<UETDSLoadType> GetAllUETDSLoadTypes(IQueryable<UETDSLoadType> query, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Insert a UETDSLoadType
        /// </summary>
        /// <param name="uetdsLoadType">UETDSLoadType</param>
        void InsertUETDSLoadType(UETDSLoadType uetdsLoadType);

        /// <summary>
        /// Deletes a UETDSLoadType
        /// </summary>
        /// <param name="uetdsLoadType">UETDSLoadType</param>
        void DeleteUETDSLoadType(UETDSLoadType uetdsLoadType, bool isHardDelete = false);

        /// <summary>
        /// Update UETDSLoadType
        /// </summary>
        /// <param name="uetdsLoadType"></param>
        void UpdateUETDSLoadType(UETDSLoadType uetdsLoadType);
    }
    public partial class UETDSLoadTypeService : IUETDSLoadTypeService
    {

        #region Fields

        /// <summary>
        /// The only store for load types.
        /// </summary>
        private readonly IRepository<UETDSLoadType> _uetdsLoadTypeRepository;
        #endregion

        #region Constructor

        /// <summary>
        /// The repository is injected by the container and kept for the life of the service.
        /// </summary>
        public UETDSLoadTypeService(IRepository<UETDSLoadType> uetdsLoadTypeRepository)
        {
            _uetdsLoadTypeRepository = uetdsLoadTypeRepository;
        }
        #endregion

        /// <summary>
        /// Deletes a UETDSLoadType
        /// </summary>
        /// <param name="uetdsLoadType">UETDSLoadType</param>
        public virtual void DeleteUETDSLoadType(UETDSLoadType uetdsLoadType, bool isHardDelete = false)
        {
            // A null load type is rejected before either delete path runs.
            if (uetdsLoadType == null)
            {
                throw new ArgumentNullException("uetdsLoadType");
            }
            // The default is a soft delete: the row remains and only the flag changes.
            if (!isHardDelete)
            {
                // Flagged load types still come back from Get unless the caller filters on
                // IsDeleted.
                uetdsLoadType.IsDeleted = true;
                // The flag is saved through Update, so the row stays in the table.
                _uetdsLoadTypeRepository.Update(uetdsLoadType);
            }
            else
            {
                // A hard delete removes the row from the table.
                _uetdsLoadTypeRepository.Delete(uetdsLoadType);
            }

        }

        /// <summary>
        /// Method to get UETDSLoadType by param
        /// </summary>
        /// <param name="filter">UETDSLoadType filter</param>
        /// <returns>UETDSLoadType list</returns>
        public virtual IQueryable<UETDSLoadType> Get(Expression<Func<UETDSLoadType, bool>> filter = null)
        {
            // A null filter returns the whole table as a query that has not run yet.
            if (filter != null)
            {
                // The predicate is added to the query and runs in the database on enumeration.
                return _uetdsLoadTypeRepository.Table.Where(filter);
            }
            return _uetdsLoadTypeRepository.Table;
        }


        /// <summary>
        /// Get all UETDSLoadTypes
        /// </summary>
        /// <param name="filter">Using to filter data:Ex x => x.Email.Equals(email) || x.FirstName.Equals(firstName)</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UETDSLoadType list</returns>
        public virtual IPagedList<UETDSLoadType> GetAllUETDSLoadTypes(Expression<Func<UETDSLoadType, bool>> filter = null,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Rows are sorted by Id ascending before paging, so pages do not shift between calls.
            // The default pageSize of int.MaxValue returns every row on page 0.
            return new PagedList<UETDSLoadType>(Get(filter).OrderBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Get all UETDSLoadTypes
        /// </summary>
        /// <param name="query">UETDSLoadType Query content</param>
        /// <param name="pageIndex">page index</param>
        /// <param name="pageSize">page size</param>
        /// <returns>UETDSLoadType list</returns>
        public virtual IPagedList<UETDSLoadType> GetAllUETDSLoadTypes(IQueryable<UETDSLoadType> query,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Any ordering on the caller's query is replaced by Id ascending.
            return new PagedList<UETDSLoadType>(query.OrderBy(x => x.Id), pageIndex, pageSize);
        }

        /// <summary>
        /// Insert a UETDSLoadType
        /// </summary>
        /// <param name="uetdsLoadType">UETDSLoadType</param>
        public virtual void InsertUETDSLoadType(UETDSLoadType uetdsLoadType)
        {
            // A null load type is rejected before any field is stamped.
            if (uetdsLoadType == null)
            {
                throw new ArgumentNullException("uetdsLoadType");
            }
            // CreatedOn is set here in local server time, and the caller's value is overwritten.
            uetdsLoadType.CreatedOn = DateTime.Now;
            _uetdsLoadTypeRepository.Insert(uetdsLoadType);
        }

        /// <summary>
        /// Update UETDSLoadType
        /// </summary>
        /// <param name="uetdsLoadType"></param>
        public virtual void UpdateUETDSLoadType(UETDSLoadType uetdsLoadType)
        {
            // A null load type is rejected before the timestamp is set.
            if (uetdsLoadType == null)
            {
                throw new ArgumentNullException("uetdsLoadType");
            }
            // UpdatedOn is refreshed in local server time on every update.
            uetdsLoadType.UpdatedOn = DateTime.Now;
            _uetdsLoadTypeRepository.Update(uetdsLoadType);
        }

    }
}
