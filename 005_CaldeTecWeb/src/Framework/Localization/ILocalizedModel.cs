using System.Collections.Generic;

namespace CaldeTec.Web.Framework.Localization
{
    /// <summary>
    /// A model with one entry of localized values per language
    /// </summary>
    /// <typeparam name="TLocalizedModel">Type of an entry</typeparam>
    public interface ILocalizedModel<TLocalizedModel> where TLocalizedModel : ILocalizedModelLocal
    {
        /// <summary>
        /// Gets or sets the entries, one per language
        /// </summary>
        IList<TLocalizedModel> Locales { get; set; }
    }

    /// <summary>
    /// The localized values of a model in one language
    /// </summary>
    public interface ILocalizedModelLocal
    {
        /// <summary>
        /// Gets or sets the language identifier
        /// </summary>
        int LanguageId { get; set; }
    }
}
