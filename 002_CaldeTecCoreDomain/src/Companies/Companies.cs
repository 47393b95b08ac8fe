namespace CaldeTec.Core.Domain.Companies
{
	/// <summary>
	/// Firmalar
	/// </summary>
	public enum Companies
	{
		/// <summary>
		/// Şirket meldelix
		/// </summary>
		[EnumFriendlyName("meldelix")]
		MELDELIX = 1,

		/// <summary>
		/// Şirket dalrevo
		/// </summary>
		[EnumFriendlyName("dalrevo")]
		DALREVO = 2,

		/// <summary>
		/// Şirket flo
		/// </summary>
		[EnumFriendlyName("flo")]
		Flo = 3,

		/// <summary>
		/// Şirket filo
		/// </summary>
		[EnumFriendlyName("filo")]
		Filo = 4,

		/// <summary>
		/// Şirket calmenia
		/// </summary>
		[EnumFriendlyName("calmenia")]
		Calmenia = 5,

		/// <summary>
		/// Şirket melritorbilisim
		/// </summary>
		[EnumFriendlyName("melritorbilisim")]
		MelritorBilisim = 6
	}
}
