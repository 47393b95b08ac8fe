namespace CaldeTec.Core.Plugins
{
	/// <summary>
	/// Load plugins mode
	/// </summary>
	public enum LoadPluginsMode
	{
		/// <summary>
		/// All plugins
		/// </summary>
		All = 0,

		/// <summary>
		/// Installed only
		/// </summary>
		InstalledOnly = 10,

		/// <summary>
		/// Not installed only
		/// </summary>
		NotInstalledOnly = 20
	}
}
