using CaldeTec.Core.Classes;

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
	}
}
