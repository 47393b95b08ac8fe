using CaldeTec.Core.Classes;

namespace CaldeTec.Core.Domain.UETDS
{
	/// <summary>
	/// NEW is 1, so a default of 0 names no process type.
	/// </summary>
	public enum UETDProcessType
	{
		[EnumFriendlyName("Yeni Bildirim")]
		NEW = 1,
		[EnumFriendlyName("Güncelleme")]
		UPDATE = 2,
		[EnumFriendlyName("İptal")]
		CANCEL = 3,
	}
}
