/*
 * Carries one value to a view: the favicon URL.
 */
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Common
{
    public class FaviconModel : BaseAppModel
    {
        public string FaviconUrl { get; set; }
    }
}
