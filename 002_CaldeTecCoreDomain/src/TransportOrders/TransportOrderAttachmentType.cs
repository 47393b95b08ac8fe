namespace CaldeTec.Core.Domain.TransportOrders
{
	/// <summary>
	/// Taşıma siparişlerinin ekleri için türleri
	/// </summary>
	public enum TransportOrderAttachmentType
	{
		/// <summary>
		/// İrsaliye
		/// </summary>
		[EnumFriendlyName("İrsaliye")]
		Waybill = 10,

		/// <summary>
		/// Teslim evrakı
		/// </summary>
		[EnumFriendlyName("Teslim Evrağı")]
		Delivery = 20,
	}
}
