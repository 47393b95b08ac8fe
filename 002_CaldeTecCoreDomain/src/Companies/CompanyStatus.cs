namespace CaldeTec.Core.Domain.Companies
{
	/// <summary>
	/// No member is 0; a default value is none of these statuses.
	/// </summary>
	public enum CompanyStatus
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
	}
}
