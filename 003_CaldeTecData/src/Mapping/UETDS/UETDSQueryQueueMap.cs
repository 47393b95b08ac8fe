/*
 * Maps UETDSQueryQueue with Id as its key and required, non-cascading links to a company and a
 * transport order.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportOrders;


namespace CaldeTec.Data.Mapping.UETDS
{
    public class UETDSQueryQueueMap : AppEntityTypeConfiguration<UETDSQueryQueue>
    {
        public UETDSQueryQueueMap()
        {
            HasKey(x => x.Id);
            // An ignored property gets no column, so its value is never saved or loaded and lives
            // only on the in-memory object.
            this.Ignore(x => x.UETDSProcessType);
            this.Ignore(x => x.TransportNotificationStatus);
           
            HasRequired(x => x.Company).WithMany().HasForeignKey(x => x.CompanyId).WillCascadeOnDelete(false);
            HasRequired(x => x.TransportOrder).WithMany().HasForeignKey(x => x.TransportOrderId).WillCascadeOnDelete(false);
        }
    }
}
