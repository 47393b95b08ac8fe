/*
 * Carries an upper-bound update: a bonus detail id, an integer limit, and an IsRemoveUpperBound
 * flag posted with them.
 */
using CaldeTec.Core;
using CaldeTec.Web.Framework.Mvc;
using System.Web;

namespace CaldeTec.Web.Models.Payments
{
    public partial class PortionAmountUpperBoundUpdateModel:BaseAppModel
    {
        public int BonusDetailId { get; set; }
        public int UpperBoundLimit { get; set; }
        public bool IsRemoveUpperBound { get; set; }
    }
}
