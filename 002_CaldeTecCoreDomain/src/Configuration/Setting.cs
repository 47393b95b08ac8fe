/*
 * A named setting row with a string value. The two-argument constructor fills both fields.
 * ToString returns only Name, never the value.
 */
using CaldeTec.Core.Domain.Localization;

namespace CaldeTec.Core.Domain.Configuration
{
    public class Setting : BaseEntity, ILocalizedEntity
    {
        public Setting()
        {
        }


        public Setting(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
