/*
 * Holds one bound: an int minimum, an optional maximum and an IsInfinite flag that nothing here
 * ties to MaxValue.
 */
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Payments
{
    public class BoundUpdateModel : BaseAppModel
    {
        public int MinValue { get; set; }

        public int? MaxValue { get; set; }

        public bool IsInfinite { get; set; }
    }
}
