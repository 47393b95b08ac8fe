/*
 * Maps invoice line items for Entity Framework; each item must belong to one customer invoice and
 * records who created it and, optionally, who last changed it.
 */
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.Customers
{
    public class CustomerInvoiceItemMap : AppEntityTypeConfiguration<CustomerInvoiceItem>
    {
        public CustomerInvoiceItemMap()
        {
            HasKey(x => x.Id);

            Property(x => x.InvoiceItemNumber)
                .IsRequired()
                .HasMaxLength(100);

            Property(x => x.InvoiceItemDescription)
                .HasMaxLength(1000);

            // Names the invoice's CustomerInvoiceItems collection as the other side, so that
            // collection and CustomerInvoiceId describe one foreign key rather than two.
            HasRequired(x => x.CustomerInvoice)
                .WithMany(y => y.CustomerInvoiceItems)
                .HasForeignKey(x => x.CustomerInvoiceId);

            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.LastUpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.LastUpdatedByUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
