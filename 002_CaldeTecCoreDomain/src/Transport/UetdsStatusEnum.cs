/*
 * Notification states with Turkish display names; InQueue is 0, so a default-valued field reads as
 * queued.
 */
namespace CaldeTec.Core.Domain.Transport
{
	public enum UetdsStatusEnum
	{
		[EnumFriendlyName("Bildirilmedi, Sırada")]
		InQueue = 0,
		[EnumFriendlyName("Bildirildi")]
		Sent = 1,
		[EnumFriendlyName("İptal Edildi")]
		Cancelled = 2,
		[EnumFriendlyName("Hata")]
		Error = 3,
	}
}
