/*
 * Settings listing the system names of active widgets. The constructor starts the list empty, so
 * it is non-null until reassigned.
 */
using CaldeTec.Core.Configuration;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Cms
{
    public class WidgetSettings : ISettings
    {
        public WidgetSettings()
        {
            ActiveWidgetSystemNames = new List<string>();
        }

        public List<string> ActiveWidgetSystemNames { get; set; }
    }
}
