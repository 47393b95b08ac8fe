/*
 * Configures, through Entity Framework's fluent calls in the constructor, how the clearance
 * balance detail entity maps to the database. Each detail row must belong to one clearance balance
 * and is deleted along with it. Its links to a formula parameter, the creating and updating users
 * and a transport destination have cascade turned off.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleClearanceBalanceDetailMap : AppEntityTypeConfiguration<TransportVehicleClearanceBalanceDetail>
    {
        public TransportVehicleClearanceBalanceDetailMap()
        {
            HasKey(x => x.Id);

            // This is the one cascading link here: deleting a balance removes its details.
            // ClearanceBalanceDetails gives the balance a collection back to them.
            HasRequired(x => x.TransportVehicleClearanceBalance)
                .WithMany(y => y.ClearanceBalanceDetails)
                .HasForeignKey(x => x.TransportVehicleClearanceBalanceId)
                .WillCascadeOnDelete(true);

            HasRequired(x => x.FormulaParameter)
                .WithMany()
                .HasForeignKey(x => x.FormulaParameterId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.UpdatedByUser)
                .WithMany()
                .HasForeignKey(x => x.UpdatedByUserId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.TransportDestination)
                .WithMany()
                .HasForeignKey(x => x.TransportDestinationId)
                .WillCascadeOnDelete(false);
        }
    }
}
