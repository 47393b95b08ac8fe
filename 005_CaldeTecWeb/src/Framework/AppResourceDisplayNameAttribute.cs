using System.ComponentModel;
using CaldeTec.Core;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Localization;

namespace CaldeTec.Web.Framework
{
    /// <summary>
    /// Display name of a model property, read from the locale string resources in the working language
    /// </summary>
    public class AppResourceDisplayNameAttribute : DisplayNameAttribute
    {
        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="resourceKey">Resource key</param>
        public AppResourceDisplayNameAttribute(string resourceKey)
            : base(resourceKey)
        {
            ResourceKey = resourceKey;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the resource key
        /// </summary>
        public string ResourceKey { get; private set; }

        /// <summary>
        /// Gets the display name: the resource's value in the working language
        /// </summary>
        public override string DisplayName
        {
            get
            {
                var languageId = EngineContext.Current.Resolve<IWorkContext>().WorkingLanguage?.Id ?? 0;
                var localizationService = EngineContext.Current.Resolve<ILocalizationService>();
                return languageId > 0
                    ? localizationService.GetResource(ResourceKey, languageId)
                    : localizationService.GetResource(ResourceKey);
            }
        }

        #endregion
    }
}
