/*
 * Loading and unloading stop kinds; with no zero member, a default value matches neither.
 */
namespace CaldeTec.Core.Domain.TransportRequests
{
	public enum TransportRequestDestinationTypeNames
	{
		[EnumFriendlyName("Yükleme")]
		LOADING = 2,
		[EnumFriendlyName("Boşaltma")]
		UNLOADING = 3
	}
}
