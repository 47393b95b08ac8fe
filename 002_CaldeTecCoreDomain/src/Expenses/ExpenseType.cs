/*
 * Defines a kind of expense and flags which totals it feeds: milestone, settlement, owned cost or
 * account transactions. The flags are independent, so one type may feed several. The user roles
 * attached to it are kept in a lazily created collection.
 */
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Expenses
{
    public class ExpenseType : BaseEntity
    {
        private ICollection<UserRole> _expenseTypeUserRoles;

        public string ExpenseTypeName { get; set; }

        public bool IsAddedToMilestone { get; set; }

        public bool IsAddedToSettlement { get; set; }

        public bool IsAddedToOwnedCost { get; set; }

        public bool IsAccountTransaction { get; set; }

        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }

        public virtual ICollection<UserRole> ExpenseTypeUserRoles
        {
            // An empty list is made and cached on first read, so the roles collection never reads
            // as null.
            get { return _expenseTypeUserRoles ?? (_expenseTypeUserRoles = new List<UserRole>()); }
            protected set { _expenseTypeUserRoles = value; }
        }
    }
}
