/*
 * Loading type record with a parent id, a sort order, an optional unit of measure and an input
 * control kind stored as a nullable int.
 */
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Directory;

namespace CaldeTec.Core.Domain.Transport
{
    public class LoadingType : BaseEntity
    {
        public int ParentId { get; set; }
        public int? UnitOfMeasureId { get; set; }
        public string Description { get; set; }
        public int SortOrder { get; set; }
        public int? InputControlTypeId { get; set; }

        /// <summary>
        /// There is no range check. Null maps to null, and any stored int casts straight to the
        /// enum, whether or not it matches a defined member.
        /// </summary>
        public InputControlType? InputControlType
        {
            get => (InputControlType?)InputControlTypeId;
            set => InputControlTypeId = (int?)value;
        }

        public string PropertyName { get; set; }
        public string UetdsCode { get; set; }
        
        public virtual UnitOfMeasure UnitOfMeasure { get; set; }
    }
}
