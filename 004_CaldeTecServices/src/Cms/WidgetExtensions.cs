/*
 * Decides whether a widget plugin is enabled by looking for its plugin system name in the
 * settings' list of active names, comparing without regard to case using the invariant culture.
 */
using System;
using CaldeTec.Core.Plugins;

using CaldeTec.Core.Domain.Cms;

namespace CaldeTec.Services.Cms
{
    /// <summary>
    /// Widget extensions
    /// </summary>
    public static class WidgetExtensions
    {
        /// <summary>
        /// Is widget active
        /// </summary>
        /// <param name="widget">Widget</param>
        /// <param name="widgetSettings">Widget settings</param>
        /// <returns>Result</returns>
        public static bool IsWidgetActive(this IWidgetPlugin widget, WidgetSettings widgetSettings)
        {
            if (widget == null)
                throw new ArgumentNullException("widget");

            if (widgetSettings == null)
                throw new ArgumentNullException("widgetSettings");

            if (widgetSettings.ActiveWidgetSystemNames == null)
                return false;

            // Returns on the first match; an empty list, like a null one, gives false. For example
            // "Widgets.Slider" matches "widgets.slider".
            foreach (string activeSystemName in widgetSettings.ActiveWidgetSystemNames)
                if (widget.PluginDescriptor.SystemName.Equals(activeSystemName, StringComparison.InvariantCultureIgnoreCase))
                    return true;

            return false;
        }
    }
}
