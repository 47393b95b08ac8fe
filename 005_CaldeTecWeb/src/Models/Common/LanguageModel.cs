/*
 * Describes one selectable language: display name, flag image file name, the LanguageCulture
 * string, and the inherited Id.
 */
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Common
{
    public class LanguageModel : BaseAppEntityModel
    {
        public string Name { get; set; }

        public string FlagImageFileName { get; set; }

        public string LanguageCulture { get; set; }
    }
}
