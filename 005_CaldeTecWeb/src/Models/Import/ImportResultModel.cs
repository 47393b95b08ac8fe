/*
 * Carries an import's outcome to a view as one text string.
 */
using System.Web;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Import
{
    public partial class ImportResultModel : BaseAppModel
    {
        public string ResultText { get; set; }
    }
}
