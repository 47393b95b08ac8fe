namespace CaldeTec.Core.Domain.Media
{
	/// <summary>
	/// No member is 0, so a default value matches neither Entity nor Avatar.
	/// </summary>
	public enum PictureType
	{
		/// <summary>
		/// Nesne
		/// </summary>
		[EnumFriendlyName("Nesne")]
		Entity = 1,

		/// <summary>
		/// Profil
		/// </summary>
		[EnumFriendlyName("Profil")]
		Avatar = 10
	}
}
