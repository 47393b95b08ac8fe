/*
 * Adds a float AmountValue to the fields inherited from BonusAmountUpdateModelBase.
 */
using CaldeTec.Core;
using System.Web;

namespace CaldeTec.Web.Models.Payments
{
    public partial class PortionAmountUpdateModel : BonusAmountUpdateModelBase
    {
        public float AmountValue { get; set; }
    }
}
