namespace CaldeTec.Core.Domain.TransportRequests
{
	/// <summary>
	/// No member is 0, so a default value selects neither bidding basis.
	/// </summary>
	public enum TransportRequestBiddingType
	{
		/// <summary>
		/// Sefer üzerinden teklif
		/// </summary>
		[EnumFriendlyName("Sefer/TL")]
		IsPerRound = 10,

		/// <summary>
		/// Tonaj üzerinden teklif
		/// </summary>
		[EnumFriendlyName("Tonaj/TL")]
		IsPerTonnage = 20,

		/// <summary>
		/// Yalnızca taşıyıcılar teklif verir
		/// </summary>
		[EnumFriendlyName("Yalnızca Taşıyıcılar")]
		OnlyCarriers = 30
	}
}
