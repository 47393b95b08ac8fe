using Microsoft.Extensions.Caching.Memory;
using System;

namespace ReportTMS.Extensions
{
    /// <summary>
    /// The entry options of every cached lookup.
    /// </summary>
    public static class MemoryCacheExtension
    {
        public static MemoryCacheEntryOptions GetMemoryCacheEntryOptions()
        {
            return new MemoryCacheEntryOptions { AbsoluteExpirationRelativeToNow = TimeSpan.FromMinutes(60) };
        }
    }
}
