using TelneRen.Concrete.Attributes;
using System;

namespace TelneRen.Concrete.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Returns the text of the EnumFriendlyName attribute when the member has one, and
        /// otherwise the member name.
        /// </summary>
        public static string GetFriendlyName(this Enum value)
        {
            if (value == null)
            {
                return null;
            }
            var friendlyName = value.ToString();
            // A value with no matching member formats as its number, so an undefined zero gives
            // null instead of the text "0".
            if (friendlyName == "0")
            {
                return null;
            }
            // Other undefined values or flag combinations have no field of that name, so GetField
            // returns null and the formatted text is kept.
            var attributes = (EnumFriendlyNameAttribute[])value
                   .GetType()
                   .GetField(friendlyName)
                   ?.GetCustomAttributes(typeof(EnumFriendlyNameAttribute), false);
            if (attributes != null && attributes.Length == 1)
            {
                friendlyName = attributes[0].FriendlyName;
            }
            return friendlyName;
        }

    }
}
