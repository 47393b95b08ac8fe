using CaldeTec.Core.Classes;

namespace CaldeTec.Core.Domain.TransportRequests
{
	/// <summary>
	/// Eşya türleri
	/// </summary>
	public enum TransportRequestType
	{
		/// <summary>
		/// Spot
		/// </summary>
		[EnumFriendlyName("Spot Araç Talebi")]
		Spot = 10,

		/// <summary>
		/// Proje ihalesi
		/// </summary>
		[EnumFriendlyName("Proje İhalesi")]
		Project = 20
	}
}
