/*
 * Describes a material group with a description and code, optionally tied to a company, with its
 * adder, dates and flags.
 */
using System;

using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Core.Domain.Materials
{
    public class MaterialGroup : BaseEntity
    {
        /// <summary>
        /// Nullable, unlike Material.CompanyId, so a group need not belong to one company.
        /// </summary>
        public int? CompanyId { get; set; }
        public string MaterialGroupDescription { get; set; }
        public string MaterialGroupCode { get; set; }
        public int AddedByUserId { get; set; }
        public DateTime RecordAddedDate { get; set; }
        public bool IsActive { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? RecordUpdateDate { get; set; }

        // Navigation properties
        public virtual Company Company { get; set; }
        public virtual User AddedByUser { get; set; }
    }
}
