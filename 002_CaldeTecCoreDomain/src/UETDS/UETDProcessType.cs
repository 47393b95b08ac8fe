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

		// The names the queue writers and the send task use; each stands for one of the three
		// operations above, which are all the send task performs.
		[EnumFriendlyName("Yeni Bildirim")]
		Insert = NEW,
		[EnumFriendlyName("Yeni Bildirim")]
		InsertUETDSTransportNotification = NEW,
		[EnumFriendlyName("Güncelleme")]
		Update = UPDATE,
		[EnumFriendlyName("Güncelleme")]
		UpdateUETDSTransportNotification = UPDATE,
		[EnumFriendlyName("İptal")]
		Cancel = CANCEL,
		[EnumFriendlyName("İptal")]
		CancelNotify = CANCEL,
		[EnumFriendlyName("İptal")]
		CancelingWayBill = CANCEL,
		[EnumFriendlyName("İptal")]
		Delete = CANCEL,
	}
}
