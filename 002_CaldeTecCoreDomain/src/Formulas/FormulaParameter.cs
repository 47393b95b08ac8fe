/*
 * Maps a formula parameter to a SQL function name and that function's parameter names, both held
 * as plain strings.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Formulas
{
    public class FormulaParameter : BaseEntity
    {
        public string FormulaParameterName { get; set; }
        public string SqlFunctionName { get; set; }
        /// <summary>
        /// A single string; any list format inside it is not parsed here.
        /// </summary>
        public string SqlFunctionParameterNames { get; set; }
        public string Description { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public int? LastUpdatedByUserId { get; set; }

        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
