/*
 * Maps queued fuel queries: the plate number, retry counters, active flag, report date range, last
 * run date and error text are all non-null. Each queue row must reference a vehicle, a transport
 * order, a company and a company API. Cascade delete is off, so none of those rows can be deleted
 * while a queued query still points to it.
 */
using CaldeTec.Core.Domain.Fuel;
using System.Data.Entity.ModelConfiguration;

namespace CaldeTec.Data.Mapping.Fuel
{
    public class FuelQueryQueueMap : AppEntityTypeConfiguration<FuelQueryQueue>
    {
        public FuelQueryQueueMap()
        {
            //Primary Key
            this.HasKey(x => x.Id);

            // No maximum length is set, so the plate number column keeps the provider's default
            // size.
            this.Property(x => x.PlateNumber)
                .IsRequired();

            this.Property(x => x.RetryNumber)
                .IsRequired();

            this.Property(x => x.RetryCount)
                .IsRequired();

            this.Property(x => x.IsActive)
                .IsRequired();

         
            this.Property(x => x.ReportStartDate)
               .IsRequired();

            this.Property(x => x.ReportEndDate)
               .IsRequired();

            this.Property(x => x.LastQueryRunDate)
               .IsRequired();

            // ErrorDescription is required, so every insert and update must supply a non-null
            // value here.
            this.Property(x => x.ErrorDescription)
                .IsRequired();




            this.HasRequired(x => x.TransportVehicle)
                .WithMany()
                .HasForeignKey(x => x.TransportVehicleId)
                .WillCascadeOnDelete(false);


            this.HasRequired(x => x.TransportOrder)
                .WithMany()
                .HasForeignKey(x => x.TransportOrderId)
                .WillCascadeOnDelete(false);


            this.HasRequired(x => x.Company)
               .WithMany()
               .HasForeignKey(x => x.CompanyId)
               .WillCascadeOnDelete(false);


            this.HasRequired(x => x.CompanyApi)
                .WithMany()
                .HasForeignKey(x => x.CompanyApiId)
                .WillCascadeOnDelete(false);
        }
    }
}
