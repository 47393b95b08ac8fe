using CaldeTec.Collections;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Framework.Localization;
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
            // Groups starts empty, so AllPlugins returns an empty collection before any plugin is
            // added.
            Groups = new Multimap<string, PluginModel>();
        }

        #endregion

        #region Properties

        public Multimap<string, PluginModel> Groups { get; set; }

        public ICollection<PluginModel> AllPlugins
        {
            get
            {
                // Each read copies every group's plugins into a new read-only list; a plugin under
                // two keys appears twice, and Add on the result throws.
                return Groups.SelectMany(k => k.Value).ToList().AsReadOnly();
            }
        }
        #endregion
    }

    /// <summary>
    /// Represents a localized model
    /// </summary>
    public class PluginLocalizedModel : ILocalizedModelLocal
    {
        #region Properties

        public int LanguageId { get; set; }

        /// <summary>
        /// AllowHtml lets markup in these localized strings pass MVC request validation on post.
        /// </summary>
        [AppResourceDisplayName("Web.Configuration.Plugins.Fields.FriendlyName")]
        [AllowHtml]
        public string FriendlyName { get; set; }

        [AppResourceDisplayName("Web.Configuration.Plugins.Fields.Description")]
        [AllowHtml]
        public string Description { get; set; }

        #endregion
    }
}
