namespace CaldeTec.Core.Domain.UETDS
{
	/// <summary>
	/// InQueue is 1, so a default of 0 matches no status.
	/// </summary>
	public enum TransportNotificationStatus
	{
		[EnumFriendlyName("Kuyrukta")]
		InQueue = 1,
		[EnumFriendlyName("Gönderildi")]
		IsSent = 2,
		[EnumFriendlyName("Hata oluştu")]
		IsFailed = 3,
		[EnumFriendlyName("Güncellendi")]
		IsUpdated = 4,
		[EnumFriendlyName("İptal edildi")]
		IsCanceled = 5,

		// The names the queue writers give a new row: each row waits in the queue until the send
		// task has sent it.
		[EnumFriendlyName("Kuyrukta")]
		NotSend = InQueue,
		[EnumFriendlyName("Kuyrukta")]
		Waiting = InQueue,
		[EnumFriendlyName("Kuyrukta")]
		NotInTransit = InQueue,
		[EnumFriendlyName("Kuyrukta")]
		CancelWayBill = InQueue,
	}
}
