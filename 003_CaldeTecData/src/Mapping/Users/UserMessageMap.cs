/*
 * Maps UserMessage with a required body, an optional subject and a required sender. It also adds
 * optional, non-cascading links to the bidding, request, order, FAQ, order attachment or parent
 * message it concerns.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Users;


namespace CaldeTec.Data.Mapping.Users
{
    public class UserMessageMap : AppEntityTypeConfiguration<UserMessage>
    {
        public UserMessageMap()
        {
            HasKey(x => x.Id);
            // The subject has a length cap but no IsRequired, so it may be null.
            Property(x => x.MessageSubject).HasMaxLength(100);
            Property(x => x.MessageBody).IsRequired().HasMaxLength(1000);
            HasRequired(x => x.SenderUser).WithMany().HasForeignKey(x => x.SenderUserId).WillCascadeOnDelete(false);
            HasOptional(x => x.TransportRequestBidding).WithMany().HasForeignKey(x => x.TransportRequestBiddingId).WillCascadeOnDelete(false);
            HasOptional(x => x.TransportRequest).WithMany().HasForeignKey(x => x.TransportRequestId).WillCascadeOnDelete(false);
            HasOptional(x => x.TransportOrder).WithMany().HasForeignKey(x => x.TransportOrderId).WillCascadeOnDelete(false);
            HasOptional(x => x.TransportRequestFaq).WithMany().HasForeignKey(x => x.TransportRequestFaqId).WillCascadeOnDelete(false);
            HasOptional(x => x.TransportOrderAttachment).WithMany().HasForeignKey(x => x.TransportOrderAttachmentId).WillCascadeOnDelete(false);
            // This is a self-reference: a reply stores its parent's Id in ParentUserMessageId.
            // With cascade off, deleting a parent that still has replies fails.
            HasOptional(x => x.ParentMessage).WithMany().HasForeignKey(x => x.ParentUserMessageId).WillCascadeOnDelete(false);
        }
    }
}
