using CaldeTec.Core;

namespace CaldeTec.Services.Media
{
    /// <summary>
    /// Represents a resize type
    /// </summary>
    public enum ResizeType
    {
        /// <summary>
        /// Longest Side
        /// </summary>
        [EnumFriendlyName("Uzun Kenar")]
        LongestSide,
        /// <summary>
        /// Width
        /// </summary>
        [EnumFriendlyName("En")]
        Width,
        /// <summary>
        /// Height
        /// </summary>
        [EnumFriendlyName("Boy")]
        Height,
    }
}
