/*
 * Maps questions and answers posted on a transport request. An entry needs a question and the
 * asking user. The answer, its author and the last updater are optional, so an unanswered question
 * is stored with those fields left null.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportRequests;

public class TransportRequestFaqMap : AppEntityTypeConfiguration<TransportRequestFaq>
{
    public TransportRequestFaqMap()
    {
        HasKey(x => x.Id);

        // Question is NOT NULL, while Answer may be null to match the optional AnsweredByUser
        // link.
        Property(x => x.Question).HasMaxLength(500).IsRequired();
        Property(x => x.Answer).HasMaxLength(500);


        HasRequired(x => x.TransportRequest).WithMany(y => y.TransportRequestFaqs)
            .HasForeignKey(x => x.TransportRequestId);


        HasRequired(x => x.AskedByUser).WithMany().HasForeignKey(x => x.AskedByUserId).WillCascadeOnDelete(false);
        HasOptional(x => x.AnsweredByUser).WithMany().HasForeignKey(x => x.AnsweredByUserId)
            .WillCascadeOnDelete(false);
        HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId)
            .WillCascadeOnDelete(false);
    }
}
