namespace CaldeTec.Core.Domain.Seo
{
	/// <summary>
	/// PagenameAfterStorename is 0, so it is the default when nothing is set.
	/// </summary>
	public enum PageTitleSeoAdjustment
	{
		/// <summary>
		/// Mağaza - sayfa adından sonra
		/// </summary>
		[EnumFriendlyName("Mağaza Adı - Sayfa Adı")]
		PagenameAfterStorename = 0,

		/// <summary>
		///  Sayfa adı - Mağaza adından sonra
		/// </summary>
		[EnumFriendlyName("Sayfa Adı - Mağaza Adı")]
		StorenameAfterPagename = 10
	}
}
