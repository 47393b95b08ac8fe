/*
 * Describes a stored material record: it belongs to a company and a material group, may carry a
 * weight and unit of measure, and records who added it, when it changed, and separate active and
 * deleted flags.
 */
using System;

using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Core.Domain.Materials
{
    public class Material : BaseEntity
    {
        public int CompanyId { get; set; }
        public int MaterialGroupId { get; set; }
        public string MaterialDescription { get; set; }
        public string MaterialNumber { get; set; }
        /// <summary>
        /// Nullable, so a material may have no recorded weight.
        /// </summary>
        public decimal? MaterialWeight { get; set; }
        /// <summary>
        /// Optional; when null, the UnitOfMeasure navigation has nothing to point to.
        /// </summary>
        public int? UnitOfMeasureId { get; set; }
        public int AddedByUserId { get; set; }
        public DateTime RecordAddedDate { get; set; }
        public bool IsActive { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? RecordUpdateDate { get; set; }
        public int? IntegrationId { get; set; }

        // Navigation properties
        public virtual Company Company { get; set; }
        public virtual MaterialGroup MaterialGroup { get; set; }
        public virtual UnitOfMeasure UnitOfMeasure { get; set; }
        public virtual User AddedByUser { get; set; }
    }
}
