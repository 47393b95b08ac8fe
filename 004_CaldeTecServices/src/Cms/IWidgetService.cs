/*
 * Declares ways to load widget plugins: all of them, only the active ones, the active ones for one
 * zone, or a single one by system name.
 */
using System.Collections.Generic;

namespace CaldeTec.Services.Cms
{

    public interface IWidgetService
    {
        IList<IWidgetPlugin> LoadActiveWidgets();

        IList<IWidgetPlugin> LoadActiveWidgetsByWidgetZone(string widgetZone);

        IWidgetPlugin LoadWidgetBySystemName(string systemName);

        IList<IWidgetPlugin> LoadAllWidgets();
    }
}
