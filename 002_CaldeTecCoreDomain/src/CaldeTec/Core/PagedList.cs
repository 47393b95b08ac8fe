using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Core
{
    /// <summary>
    /// Paged list: one page of a source, with the source's total count
    /// </summary>
    [Serializable]
    public partial class PagedList<T> : List<T>, IPagedList<T>
    {
        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="source">Source (ordered)</param>
        /// <param name="pageIndex">Page index (0 based)</param>
        /// <param name="pageSize">Page size</param>
        public PagedList(IQueryable<T> source, int pageIndex, int pageSize)
        {
            Init(source.Count(), pageIndex, pageSize);
            AddRange(source.Skip(SkipCount()).Take(PageSize).ToList());
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="source">Source</param>
        /// <param name="pageIndex">Page index (0 based)</param>
        /// <param name="pageSize">Page size</param>
        public PagedList(IList<T> source, int pageIndex, int pageSize)
        {
            Init(source.Count, pageIndex, pageSize);
            AddRange(source.Skip(SkipCount()).Take(PageSize));
        }

        #endregion

        #region Methods

        private void Init(int totalCount, int pageIndex, int pageSize)
        {
            TotalCount = totalCount;
            PageSize = Math.Max(pageSize, 1);
            PageIndex = Math.Max(pageIndex, 0);
            TotalPages = (int)((TotalCount + (long)PageSize - 1) / PageSize);
        }

        private int SkipCount()
        {
            // pageIndex * int.MaxValue must not wrap around
            return (int)Math.Min((long)PageIndex * PageSize, int.MaxValue);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Page index
        /// </summary>
        public int PageIndex { get; private set; }

        /// <summary>
        /// Page size
        /// </summary>
        public int PageSize { get; private set; }

        /// <summary>
        /// Total count of the items before paging
        /// </summary>
        public int TotalCount { get; private set; }

        /// <summary>
        /// Total pages
        /// </summary>
        public int TotalPages { get; private set; }

        #endregion
    }
}
