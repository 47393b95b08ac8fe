/*
 * Configures the transport destination type lookup: a required name of at most 100 characters, a
 * required creating user and an optional last updating user, with neither user link cascading on
 * delete.
 */
using CaldeTec.Core.Domain.TransportDestinations;

namespace CaldeTec.Data.Mapping.TransportDestinations
{
    public partial class TransportDestinationTypeMap : AppEntityTypeConfiguration<TransportDestinationType>
    {
        #region Ctor

        public TransportDestinationTypeMap()
        {
            HasKey(x => x.Id);

            Property(x => x.DestinationTypeName).IsRequired().HasMaxLength(100);

            HasRequired(x => x.CreatedByUser)
                .WithMany()
                .HasForeignKey(x => x.CreatedByUserId)
                .WillCascadeOnDelete(false);

            HasOptional(x => x.LastUpdatedByUser)
               .WithMany()
               .HasForeignKey(x => x.LastUpdatedByUserId)
               .WillCascadeOnDelete(false);

        }
        #endregion
    }
}
