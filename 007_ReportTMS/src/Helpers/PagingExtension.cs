using System.Collections.Generic;
using System.Linq;

namespace ReportTMS.Helpers
{
    /// <summary>
    /// In-memory paging of a list, pages numbered from 1.
    /// </summary>
    public static class PagingExtension
    {
        public static List<T> Page<T>(this IEnumerable<T> source, int pageNumber, int pageSize)
        {
            return source.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
        }
    }
}
