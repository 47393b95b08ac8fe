namespace CaldeTec.Core.Domain.Logging
{
	/// <summary>
	/// Represents a log level
	/// </summary>
	public enum LogLevel
	{
		/// <summary>
		/// Debug
		/// </summary>
		[EnumFriendlyName("Hata Ayıklama")]
		Debug = 10,

		/// <summary>
		/// Information
		/// </summary>
		[EnumFriendlyName("Bilgi")]
		Information = 20,

		/// <summary>
		/// Warning
		/// </summary>
		[EnumFriendlyName("Uyarı")]
		Warning = 30,

		/// <summary>
		/// Error
		/// </summary>
		[EnumFriendlyName("Hata")]
		Error = 40,

		/// <summary>
		/// Fatal
		/// </summary>
		[EnumFriendlyName("Kritik")]
		Fatal = 50
	}
}
