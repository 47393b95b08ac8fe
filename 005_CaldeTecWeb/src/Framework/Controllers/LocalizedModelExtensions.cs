using System;
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Localization;

namespace CaldeTec.Web.Framework.Controllers
{
    /// <summary>
    /// Controller extensions for localized models
    /// </summary>
    public static class LocalizedModelExtensions
    {
        /// <summary>
        /// Adds one entry per language (hidden ones included) to a model's locales
        /// </summary>
        /// <typeparam name="TLocalizedModelLocal">Type of an entry</typeparam>
        /// <param name="controller">Controller</param>
        /// <param name="languageService">Language service</param>
        /// <param name="locales">Locales of the model</param>
        /// <param name="configure">Fills an entry for a language id</param>
        public static void AddLocales<TLocalizedModelLocal>(this Controller controller, ILanguageService languageService,
            IList<TLocalizedModelLocal> locales, Action<TLocalizedModelLocal, int> configure = null)
            where TLocalizedModelLocal : ILocalizedModelLocal, new()
        {
            foreach (var language in languageService.GetAllLanguages(true))
            {
                var locale = new TLocalizedModelLocal { LanguageId = language.Id };
                configure?.Invoke(locale, language.Id);
                locales.Add(locale);
            }
        }
    }
}
