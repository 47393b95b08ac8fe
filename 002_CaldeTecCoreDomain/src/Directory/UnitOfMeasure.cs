/*
 * A unit of measure whose flags mark it as weight or volume, and active or deleted; nothing here
 * makes these flags exclusive.
 */
namespace CaldeTec.Core.Domain.Directory
{
    public class UnitOfMeasure : BaseEntity
    {
        public string MeasureName { get; set; }
        public string MeasureCode { get; set; }
        public bool IsActive { get; set; }
        public bool IsWeight { get; set; }
        public bool IsVolume { get; set; }
        public bool IsDeleted { get; set; }
    }
}
