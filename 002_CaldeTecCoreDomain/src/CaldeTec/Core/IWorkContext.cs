using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Core
{
    /// <summary>
    /// Work context: the user, language and currency of the current request
    /// </summary>
    public interface IWorkContext
    {
        /// <summary>
        /// Gets the current user
        /// </summary>
        User CurrentUser { get; }

        /// <summary>
        /// Gets the current user's working language
        /// </summary>
        Language WorkingLanguage { get; }

        /// <summary>
        /// Gets the current user's working currency
        /// </summary>
        Currency WorkingCurrency { get; }
    }
}
