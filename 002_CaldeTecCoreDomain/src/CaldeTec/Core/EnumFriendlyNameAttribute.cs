using System;

namespace CaldeTec.Core
{
    /// <summary>
    /// Text shown for an enum member instead of its name (see GetFriendlyName)
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EnumFriendlyNameAttribute : Attribute
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="friendlyName">Friendly name</param>
        public EnumFriendlyNameAttribute(string friendlyName)
        {
            FriendlyName = friendlyName;
        }

        /// <summary>
        /// Gets the friendly name
        /// </summary>
        public string FriendlyName { get; private set; }
    }
}
