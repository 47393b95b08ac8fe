namespace CaldeTec.Core.Domain.Seo
{
	/// <summary>
	/// Represents a value indicating whether we should have "www" in URLs between store and the current request
	/// </summary>
	public enum WwwRequirement
	{
		/// <summary>
		/// No matter
		/// </summary>
		NoMatter = 0,

		/// <summary>
		/// With WWW
		/// </summary>
		WithWww = 10,

		/// <summary>
		/// Without WWW
		/// </summary>
		WithoutWww = 20
	}
}
