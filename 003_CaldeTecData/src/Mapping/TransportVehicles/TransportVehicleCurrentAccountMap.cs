/*
 * Maps a link entity that joins a transport vehicle to a current account and names an assigned
 * user. It has its own key and is reachable from both the vehicle and the account.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Data.Mapping.TransportVehicles
{
    public class TransportVehicleCurrentAccountMap : AppEntityTypeConfiguration<TransportVehicleCurrentAccount>
    {
        public TransportVehicleCurrentAccountMap()
        {
            HasKey(x => x.Id);

            // These two links set no cascade option, so delete behaviour is left to the model's
            // conventions.
            HasRequired(x => x.TransportVehicle).WithMany(y => y.TransportVehicleCurrentAccounts)
                .HasForeignKey(x => x.TransportVehicleId);

            HasRequired(x => x.CurrentAccount).WithMany(y => y.CurrentAccountTransportVehicles)
                .HasForeignKey(x => x.CurrentAccountId);

            HasRequired(x => x.AssignedUser)
                .WithMany()
                .HasForeignKey(x => x.AssignedUserId)
                .WillCascadeOnDelete(false);
        }
    }
}
