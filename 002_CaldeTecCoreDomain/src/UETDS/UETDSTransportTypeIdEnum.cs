namespace CaldeTec.Core.Domain.UETDS
{
	/// <summary>
	/// Ids of the TransportType rows that the UETDS notification names.
	/// </summary>
	public enum UETDSTransportTypeIdEnum
	{
		/// <summary>
		/// Complete load: the whole vehicle carries one freight
		/// </summary>
		[EnumFriendlyName("Komple")]
		All = 1
	}
}
