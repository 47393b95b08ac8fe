namespace CaldeTec.Core.Plugins
{
    /// <summary>
    /// Describes a plug-in
    /// </summary>
    public partial class PluginDescriptor
    {
        /// <summary>
        /// Gets or sets the system name
        /// </summary>
        public string SystemName { get; set; }

        /// <summary>
        /// Gets or sets the friendly name
        /// </summary>
        public string FriendlyName { get; set; }

        /// <summary>
        /// Gets or sets the display order
        /// </summary>
        public int DisplayOrder { get; set; }
    }
}
