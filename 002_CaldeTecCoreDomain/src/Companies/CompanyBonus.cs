/*
 * Records a bonus amount and date granted against one transport order, with a description and a
 * deleted flag.
 */
using CaldeTec.Core.Domain.TransportOrders;
using System;

namespace CaldeTec.Core.Domain.Companies
{
    public class CompanyBonus : BaseEntity
    {
        public int TransportOrderId { get; set; }
        public decimal BonusAmount { get; set; }
        public DateTime BonusDate { get; set; }
        public string Description { get; set; }
        public bool IsDeleted { get; set; }

        public virtual TransportOrder TransportOrder { get; set; }
    }
}
