using System;
using System.Reflection;

namespace CaldeTec.Core
{
    /// <summary>
    /// Enum extensions
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Gets the text of the member's EnumFriendlyName attribute, or the member name when it has none
        /// </summary>
        /// <param name="value">Enum value</param>
        /// <returns>Friendly name</returns>
        public static string GetFriendlyName(this Enum value)
        {
            if (value == null)
                return null;

            var name = value.ToString();
            var field = value.GetType().GetField(name);
            var attribute = field?.GetCustomAttribute<EnumFriendlyNameAttribute>(false);
            return attribute != null ? attribute.FriendlyName : name;
        }
    }
}
