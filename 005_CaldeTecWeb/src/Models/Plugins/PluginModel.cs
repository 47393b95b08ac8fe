/*
 * Defines the view models for the plugin screens. PluginListModel buckets PluginModel entries by
 * group string in a Multimap and flattens them on demand. PluginModel holds one plugin's fields
 * and gets PluginValidator through the FluentValidation Validator attribute. PluginLocalizedModel
 * holds the per-language FriendlyName and Description that fill PluginModel.Locales. Both
 * constructors create empty collections, so a fresh model can be enumerated or added to at once.
 */
using CaldeTec.Collections;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Framework.Localization;
using CaldeTec.Web.Validators.Plugins;
using FluentValidation.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Plugins
{
    /// <summary>
    /// Represents a plugin list model
    /// </summary>
    public class PluginListModel : BaseAppModel
    {
        #region Ctor

        public PluginListModel()
        {
            Groups = new Multimap<string, PluginModel>();
        }

        #endregion

        #region Properties

        public Multimap<string, PluginModel> Groups { get; set; }

        public ICollection<PluginModel> AllPlugins
        {
            get
            {
                // SelectMany joins every group's plugins, in enumeration order, into a new List,
                // so each read allocates a fresh snapshot wrapped read-only. Adding to the result
                // throws NotSupportedException, and later changes to Groups don't show in a
                // snapshot already taken.
                return Groups.SelectMany(k => k.Value).ToList().AsReadOnly();
            }
        }
        #endregion
    }

    /// <summary>
    /// Represents a plugin model
    /// </summary>
    [Validator(typeof(PluginValidator))]
    public partial class PluginModel : BaseAppModel, ILocalizedModel<PluginLocalizedModel>
    {
        #region Ctor

        public PluginModel()
        {
            Locales = new List<PluginLocalizedModel>();
        }

        #endregion

        #region Properties

        [AppResourceDisplayName("Web.Configuration.Plugins.Fields.Group")]
        public string Group { get; set; }

        /// <summary>
        /// AllowHtml lets a posted value containing markup pass ASP.NET request validation for this
        /// property only, so the name may carry HTML.
        /// </summary>
        [AppResourceDisplayName("Web.Configuration.Plugins.Fields.FriendlyName")]
        [AllowHtml]
        public string FriendlyName { get; set; }

        [AppResourceDisplayName("Web.Configuration.Plugins.Fields.SystemName")]
        public string SystemName { get; set; }

        [AppResourceDisplayName("Web.Configuration.Plugins.Fields.Version")]
        public string Version { get; set; }

        [AppResourceDisplayName("Web.Configuration.Plugins.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        [AppResourceDisplayName("Web.Configuration.Plugins.Fields.Configure")]
        public string ConfigurationUrl { get; set; }

        [AppResourceDisplayName("Web.Configuration.Plugins.Fields.Logo")]
        public string LogoUrl { get; set; }

        /// <summary>
        /// Whether the plugin can be switched on and off, and whether it is on.
        /// </summary>
        public bool CanChangeEnabled { get; set; }

        [AppResourceDisplayName("Web.Configuration.Plugins.Fields.IsEnabled")]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Holds one entry for each language, keyed by the entry's LanguageId, and starts empty
        /// rather than null.
        /// </summary>
        public IList<PluginLocalizedModel> Locales { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents a localized model
    /// </summary>
    public class PluginLocalizedModel : ILocalizedModelLocal
    {
        #region Properties

        public int LanguageId { get; set; }

        [AppResourceDisplayName("Web.Configuration.Plugins.Fields.FriendlyName")]
        [AllowHtml]
        public string FriendlyName { get; set; }

        [AppResourceDisplayName("Web.Configuration.Plugins.Fields.Description")]
        [AllowHtml]
        public string Description { get; set; }

        #endregion
    }
}
