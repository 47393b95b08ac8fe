/*
 * Represents an invoice produced from one customer clearance. It holds the invoice date, creating
 * user, accounting software status, quantities, VAT amount, number and comment, plus a lazily
 * created list of line items.
 */
using CaldeTec.Core.Domain.Users;
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Customers
{
    public class CustomerInvoice : BaseEntity
    {
        public int CustomerClearanceId { get; set; }

        public DateTime InvoiceDate { get; set; }

        public int InvoiceCreatedByUserId { get; set; }

        public int AccountingSoftwareStatusId { get; set; }
        /// <summary>
        /// Quantity and TotalQuantity are separate stored ints. This type derives neither one from
        /// the other, nor from the items.
        /// </summary>
        public int Quantity { get; set; }
        public decimal VATAmount { get; set; }
        public int TotalQuantity { get; set; }

        public string InvoiceNumber { get; set; }
        public string InvoiceComment { get; set; }

        public bool IsDeleted { get; set; }


        public virtual CustomerClearance CustomerClearance { get; set; }
        public virtual User InvoiceCreatedByUser { get; set; }
        public virtual AccountingSoftwareStatus AccountingSoftwareStatus { get; set; }

        private ICollection<CustomerInvoiceItem> _customerInvoiceItems;
        public virtual ICollection<CustomerInvoiceItem> CustomerInvoiceItems
        {
            get => _customerInvoiceItems ?? (_customerInvoiceItems = new List<CustomerInvoiceItem>());
            protected set => _customerInvoiceItems = value;
        }
    }
}
