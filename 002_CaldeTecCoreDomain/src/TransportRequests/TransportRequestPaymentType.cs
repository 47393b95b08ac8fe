namespace CaldeTec.Core.Domain.TransportRequests
{
	/// <summary>
	/// No member is 0, so a default value is no payment type; gaps of ten leave room between
	/// members.
	/// </summary>
	public enum TransportRequestPaymentType
	{
		/// <summary>
		/// Peşin
		/// </summary>
		[EnumFriendlyName("Peşin")]
		AdvancePayment = 10,

		/// <summary>
		/// Evrak Teslimi Peşin
		/// </summary>
		[EnumFriendlyName("Evrak Teslimi Peşin")]
		AdvancePaymentAfterDocument = 20,

		/// <summary>
		/// Yüzde Ön Ödeme, Kalan Evrak Teslimi
		/// </summary>
		[EnumFriendlyName("Ön Ödemeli")]
		PercentAdvanceThenAfterDocument = 30,

		/// <summary>
		/// Vade Bazlı Ödeme
		/// </summary>
		[EnumFriendlyName("Vadeli")]
		Deferred = 40,

		/// <summary>
		/// Diğer
		/// </summary>
		[EnumFriendlyName("Diğer")]
		Other = 50
	}
}
