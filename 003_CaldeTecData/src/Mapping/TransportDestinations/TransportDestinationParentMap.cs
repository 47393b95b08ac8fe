/*
 * Maps TransportDestinationParent, a row that links a destination to a parent destination along
 * with the user who assigned it and, optionally, the user who removed it. Cascade delete is off
 * for every link, so neither a destination nor a user can be deleted while such a row refers to
 * it.
 */
using CaldeTec.Core.Domain.TransportDestinations;

namespace CaldeTec.Data.Mapping.TransportDestinations
{
    public class TransportDestinationParentMap : AppEntityTypeConfiguration<TransportDestinationParent>
    {
        public TransportDestinationParentMap()
        {
            HasKey(x => x.Id);

            HasRequired(x => x.TransportDestination)
                .WithMany()
                .HasForeignKey(x => x.TransportDestinationId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.ParentTransportDestination)
                .WithMany()
                .HasForeignKey(x => x.ParentTransportDestinationId)
                .WillCascadeOnDelete(false);

            HasRequired(x => x.AssignedUser)
                .WithMany()
                .HasForeignKey(x => x.AssignedUserId)
                .WillCascadeOnDelete(false);

            // RemovedUserId is nullable, so a row can exist with no removing user recorded.
            HasOptional(x => x.RemovedUser)
              .WithMany()
              .HasForeignKey(x => x.RemovedUserId)
              .WillCascadeOnDelete(false);

        }
    }
}
