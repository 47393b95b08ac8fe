/*
 * Lists one math operator for formulas with a name, a code, an icon class and a display order,
 * plus the same create and update audit fields used by the other formula types.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Formulas
{
    public class FormulaMathOperator : BaseEntity
    {
        public string MathOperatorName { get; set; }
        public string MathOperatorCode { get; set; }
        public string MathOperatorIconClass { get; set; }
        public int DisplayOrder { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
