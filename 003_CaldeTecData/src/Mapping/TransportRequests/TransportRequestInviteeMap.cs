/*
 * Maps which companies are invited to a transport request and which user sent each invitation. An
 * invitee row belongs to one request through its TransportRequestInvitees collection. The company
 * and user links are required but don't cascade, so the foreign key blocks deleting either while
 * invitations still exist.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportRequests;

public class TransportRequestInviteeMap : AppEntityTypeConfiguration<TransportRequestInvitee>
{
    public TransportRequestInviteeMap()
    {
        HasKey(x => x.Id);

        HasRequired(x => x.TransportRequest).WithMany(y => y.TransportRequestInvitees)
            .HasForeignKey(x => x.TransportRequestId);

        HasRequired(x => x.InvitedCompany).WithMany().HasForeignKey(x => x.InvitedCompanyId).WillCascadeOnDelete(false);
        HasRequired(x => x.InvitedByUser).WithMany().HasForeignKey(x => x.InvitedByUserId).WillCascadeOnDelete(false);
    }
}
