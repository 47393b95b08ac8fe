/*
 * View data for one currency: its display name and symbol, plus the Id inherited from
 * BaseAppEntityModel.
 */
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Common
{
    public class CurrencyModel : BaseAppEntityModel
    {
        public string Name { get; set; }
        public string CurrencySymbol { get; set; }
    }
}
