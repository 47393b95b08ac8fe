/*
 * Maps customer invoices for Entity Framework, tying each invoice to a required customer
 * clearance, the user who created it and an accounting software status.
 */
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.Customers
{
    public class CustomerInvoiceMap : AppEntityTypeConfiguration<CustomerInvoice>
    {
        public CustomerInvoiceMap()
        {
            HasKey(x => x.Id);

            // Stored as decimal(18,2): up to 16 digits before the point and two after, for example
            // 1234.56.
            Property(x => x.VATAmount).HasPrecision(18, 2);

            Property(x => x.InvoiceNumber)
                .IsRequired()
                .HasMaxLength(100);

            Property(x => x.InvoiceComment)
                .HasMaxLength(1000);

            // Unlike the user and status links below, this one leaves the cascade-delete setting
            // unchanged.
            HasRequired(x => x.CustomerClearance)
                .WithMany()
                .HasForeignKey(x => x.CustomerClearanceId);

            HasRequired(x => x.InvoiceCreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.InvoiceCreatedByUserId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.AccountingSoftwareStatus)
                .WithMany()
                .HasForeignKey(x => x.AccountingSoftwareStatusId)
                .WillCascadeOnDelete(false);
        }
    }
}
