/*
 * One line of a customer invoice: number, description, unit quantity, unit price and item
 * quantity, plus creation and update audit fields.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Customers
{
    public class CustomerInvoiceItem : BaseEntity
    {
        public int CustomerInvoiceId { get; set; }


        public string InvoiceItemNumber { get; set; }
        public string InvoiceItemDescription { get; set; }
        public int UnitQuantity { get; set; }
        /// <summary>
        /// No line total is stored or computed here. UnitPrice is a decimal, while both quantities
        /// are ints.
        /// </summary>
        public decimal UnitPrice { get; set; }
        public int ItemQuantity { get; set; }

        public bool IsDeleted { get; set; }

        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public int? LastUpdatedByUserId { get; set; }


        public virtual CustomerInvoice CustomerInvoice { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }
    }
}
