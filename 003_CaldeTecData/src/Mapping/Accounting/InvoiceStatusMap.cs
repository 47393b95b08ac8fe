/*
 * Maps the invoice status lookup with a key and a required status description capped at 250
 * characters.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Accounting;

namespace CaldeTec.Data.Mapping.Accounting
{
    public class InvoiceStatusMap : AppEntityTypeConfiguration<InvoiceStatus>
    {
        public InvoiceStatusMap()
        {
            HasKey(x => x.Id);
            Property(x => x.StatusDescription).IsRequired().HasMaxLength(250);
        }
    }
}
