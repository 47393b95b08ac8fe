namespace CaldeTec.Core.Domain.UETDS
{
	/// <summary>
	/// Ids of the UETDSTransportNotificationStatus rows that the send task names; the same ids as
	/// TransportNotificationStatus, which the queue rows carry.
	/// </summary>
	public enum UETDSTransportNotificationStatusEnum
	{
		[EnumFriendlyName("Kuyrukta")]
		NotNotified = TransportNotificationStatus.InQueue,
		[EnumFriendlyName("Gönderildi")]
		AlreadySuccessSent = TransportNotificationStatus.IsSent,
		[EnumFriendlyName("Hata oluştu")]
		NotifyFail = TransportNotificationStatus.IsFailed,
		[EnumFriendlyName("İptal edildi")]
		AlreadySentDeleted = TransportNotificationStatus.IsCanceled
	}
}
