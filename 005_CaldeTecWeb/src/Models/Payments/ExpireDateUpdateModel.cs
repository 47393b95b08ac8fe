/*
 * Adds an optional expiry date and a flag to remove it to the members inherited from
 * BonusAmountUpdateModelBase.
 */
using System;

namespace CaldeTec.Web.Models.Payments
{
    public class ExpireDateUpdateModel : BonusAmountUpdateModelBase
    {
        public DateTime? ExpireDate { get; set; }

        public bool IsRemoveExpireDate { get; set; }
    }
}
