namespace CaldeTec.Core.Domain.Companies
{
	/// <summary>
	/// No member is 0, so a default is not Pending; UploadPending sorts after Rejected numerically.
	/// </summary>
	public enum DocumentApprovalStatus
	{
		/// <summary>
		/// Pending for approval
		/// </summary>
		[EnumFriendlyName("Onay Bekliyor")]
		Pending = 10,

		/// <summary>
		/// Approved
		/// </summary>
		[EnumFriendlyName("Onaylandı")]
		Approved = 20,

		/// <summary>
		/// Rejected
		/// </summary>
		[EnumFriendlyName("Reddedildi")]
		Rejected = 30,

		/// <summary>
		/// Yükleme bekliyor
		/// </summary>
		[EnumFriendlyName("Belge Yükleyin")]
		UploadPending = 40
	}
}
