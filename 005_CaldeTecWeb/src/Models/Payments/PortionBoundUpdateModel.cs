/*
 * Groups BoundUpdateModel entries for the bonus amount given by BonusAmountId, together with an
 * int Title. The constructor makes BoundList an empty list, so it is never null on a new instance.
 */
using System.Collections.Generic;

using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Payments
{
    public class PortionBoundUpdateModel : BaseAppModel
    {
        public PortionBoundUpdateModel()
        {
            if (BoundList == null)
                BoundList = new List<BoundUpdateModel>();
        }

        public int BonusAmountId { get; set; }

        public int Title { get; set; }

        public List<BoundUpdateModel> BoundList { get; set; }
    }
}
