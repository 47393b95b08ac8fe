namespace CaldeTec.Core.Domain.Messages
{
	/// <summary>
	/// Represents a queued email priority
	/// </summary>
	public enum QueuedEmailPriority
	{
		/// <summary>
		/// Low
		/// </summary>
		[EnumFriendlyName("Düşük")]
		Low = 0,

		/// <summary>
		/// High
		/// </summary>
		[EnumFriendlyName("Yüksek")]
		High = 5
	}
}
