/*
 * Full-text search modes, stored as the explicit numbers 0, 5 and 10.
 */
namespace CaldeTec.Core.Domain.Common
{
	public enum FulltextSearchMode
	{
		ExactMatch = 0,
		Or = 5,
		And = 10
	}
}
