// Stand-in for Telerik.Web.Mvc's GridCommand (the package is not served): the page, page size and
// sort order a grid posts, as the CaldeTec grid actions read them. GridCommandModelBinder fills it.
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Mvc;

namespace Telerik.Web.Mvc
{
    /// <summary>
    /// The state of a grid that a grid action receives: page (1-based), page size and sort order
    /// </summary>
    [ModelBinder(typeof(GridCommandModelBinder))]
    public class GridCommand
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public GridCommand()
        {
            Page = 1;
            PageSize = 10;
            SortDescriptors = new List<SortDescriptor>();
        }

        /// <summary>
        /// Gets or sets the page number, starting at 1
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// Gets or sets the page size
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// Gets the sort order, first key first
        /// </summary>
        public IList<SortDescriptor> SortDescriptors { get; private set; }
    }

    /// <summary>
    /// One sort key of a grid
    /// </summary>
    public class SortDescriptor
    {
        /// <summary>
        /// Gets or sets the name of the member sorted on
        /// </summary>
        public string Member { get; set; }

        /// <summary>
        /// Gets or sets the direction
        /// </summary>
        public ListSortDirection SortDirection { get; set; }
    }
}
