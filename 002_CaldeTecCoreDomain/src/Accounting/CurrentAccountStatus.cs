/*
 * Holds a named status that current accounts point to through StatusId, with creator id,
 * timestamps and a deletion flag.
 */
using System;

namespace CaldeTec.Core.Domain.Accounting
{
    /// <summary>
    /// Status of a current account.
    /// </summary>
    public class CurrentAccountStatus : BaseEntity
    {
        public string Name { get; set; }
        public int CreatedUserId { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public bool IsDeleted { get; set; }
    }
}
