/*
 * A key-value row with a text Value, found by entity id, key group and key.
 */
namespace CaldeTec.Core.Domain.Common
{
    public class GenericAttribute : BaseEntity
    {
        public int EntityId { get; set; }
        public string KeyGroup { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }

    }
}
