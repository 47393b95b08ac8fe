// Stand-in for Telerik.Web.Mvc's GridModel (the package is not served): the JSON a grid action
// returns, with one page of rows, the total row count, optional aggregates and, from GridAction, the
// ModelState errors of a failed insert or update.
using System.Collections.Generic;

namespace Telerik.Web.Mvc
{
    /// <summary>
    /// The result of a grid action: total row count and aggregates
    /// </summary>
    public class GridModel
    {
        /// <summary>
        /// Gets or sets the number of rows of all pages
        /// </summary>
        public int Total { get; set; }

        /// <summary>
        /// Gets or sets aggregate values shown beside the grid
        /// </summary>
        public object Aggregates { get; set; }

        /// <summary>
        /// Gets or sets the error messages by field of a posted model that failed validation (set by GridAction)
        /// </summary>
        public IDictionary<string, string[]> ModelState { get; set; }
    }

    /// <summary>
    /// The result of a grid action with the rows of one page
    /// </summary>
    /// <typeparam name="T">Row type</typeparam>
    public class GridModel<T> : GridModel
    {
        /// <summary>
        /// Gets or sets the rows of the page
        /// </summary>
        public IEnumerable<T> Data { get; set; }
    }
}
