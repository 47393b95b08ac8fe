namespace CaldeTec.Core.Domain.Common
{
	/// <summary>
	/// Cinsiyet
	/// </summary>

	public enum Gender
	{
		/// <summary>
		/// Erkek
		/// </summary>
		[EnumFriendlyName("Erkek")]
		MAN = 1,

		/// <summary>
		/// Kadın
		/// </summary>
		[EnumFriendlyName("Kadın")]
		WOMAN = 2
	}
}
