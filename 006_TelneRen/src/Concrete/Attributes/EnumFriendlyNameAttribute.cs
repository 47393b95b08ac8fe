/*
 * Attaches one display name to a field, settable only through the constructor;
 * EnumExtensions.GetFriendlyName reads it from enum members by reflection.
 */
using System;

namespace TelneRen.Concrete.Attributes
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EnumFriendlyNameAttribute : Attribute
    {
        public string FriendlyName { get; private set; }

        public EnumFriendlyNameAttribute(string friendlyName)
        {
            FriendlyName = friendlyName;
        }
    }
}
