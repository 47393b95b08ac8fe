/*
 * Holds a named kind of current-account movement, referenced through
 * CurrentAccountTransaction.TypeId, with the creating user, timestamps and a deletion flag.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Accounting
{
    /// <summary>
    /// Type of a current account movement.
    /// </summary>
    public class CurrentAccountTransactionType : BaseEntity
    {
        public string Name { get; set; }
        public int CreatedUserId { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public bool IsDeleted { get; set; }

        public virtual User CreatedUser { get; set; }
    }
}
