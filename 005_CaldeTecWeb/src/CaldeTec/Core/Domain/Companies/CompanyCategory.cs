/*
 * Persisted company category with a display name, an icon class string, active and system flags,
 * and creator and updater audit fields; deletion is a plain bool flag.
 */
using System;

namespace CaldeTec.Core.Domain.Companies
{
    public partial class CompanyCategory : BaseEntity
    {
        public override int Id { get; set; }
        public string CategoryName { get; set; }
        public string CategoryIconClass { get; set; }
        public bool IsActive { get; set; }
        public bool IsSystem { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime Created { get; set; }
        public int? UpdatedByUserId { get; set; }
        public DateTime? Updated { get; set; }
        public bool Deleted { get; set; }
    }
}
