using CaldeTec.Core.Infrastructure.DependencyManagement;

namespace CaldeTec.Core.Plugins
{
	/// <summary>
	/// Defines basic properties of plug-in
	/// </summary>
	public interface IPlugin
	{
		/// <summary>
		/// Gets or sets the plugin descriptor
		/// </summary>
		PluginDescriptor PluginDescriptor { get; set; }

		/// <summary>
		/// Install plug-in
		/// </summary>
		void Install();

		/// <summary>
		/// Uninstall plug-in
		/// </summary>
		void Uninstall();
	}
}
