using CaldeTec.Core.Classes;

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
	}
}
