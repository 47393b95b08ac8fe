/*
 * Tests PagedList over queryable and list sources, including a page size of int.MaxValue, where
 * page 2 times that size is beyond the int range.
 */
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Core;
using Xunit;

namespace CaldeTec.Core.Tests;

public class PagedListTests
{
    [Fact]
    public void A_page_holds_its_slice_of_the_source_and_counts_all_pages()
    {
        // Page indexes start at zero. Page 1 of size 3 over 1 to 7 skips three items and takes 4,
        // 5, 6; page 2 takes only 7. Seven items in pages of 3 make 3 pages.
        var fromQuery = new PagedList<int>(Enumerable.Range(1, 7).AsQueryable(), 1, 3);
        var fromList = new PagedList<int>(Enumerable.Range(1, 7).ToList(), 2, 3);

        Assert.Equal(new[] { 4, 5, 6 }, fromQuery);
        Assert.Equal(new[] { 7 }, fromList);
        Assert.Equal(7, fromQuery.TotalCount);
        Assert.Equal(3, fromQuery.TotalPages);
    }

    [Fact]
    public void A_page_size_of_int_MaxValue_takes_everything_without_overflow()
    {
        var source = new List<int> { 1, 2, 3 };

        var first = new PagedList<int>(source.AsQueryable(), 0, int.MaxValue);
        var third = new PagedList<int>(source, 2, int.MaxValue);

        Assert.Equal(source, first);
        Assert.Equal(1, first.TotalPages);
        Assert.Empty(third);
        Assert.Equal(3, third.TotalCount);
    }
}
