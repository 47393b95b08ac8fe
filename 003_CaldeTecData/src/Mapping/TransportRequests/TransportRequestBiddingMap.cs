/*
 * Maps bidding records to the database with Entity Framework's fluent API: the key, the precision
 * of the money columns, one unmapped property and the foreign keys. Each bidding belongs to one
 * transport request, and that request's TransportRequestBiddings collection is the inverse side.
 * The company, user, status, currency and document links are one-way lookups with no collection on
 * the other end.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportRequests;

public class TransportRequestBiddingMap : AppEntityTypeConfiguration<TransportRequestBidding>
{
    public TransportRequestBiddingMap()
    {
        HasKey(x => x.Id);

        // Precision 18 and scale 2 allow 16 digits before the point and 2 after, so the largest
        // value is 9999999999999999.99; the three cost columns below use the same setting.
        Property(x => x.TotalAccommodationCost).HasPrecision(18, 2);
        Property(x => x.TotalBiddingAmount).HasPrecision(18, 2);
        Property(x => x.StopoverCost).HasPrecision(18, 2);
        Property(x => x.GuaranteeRequestCost).HasPrecision(18, 2);

        // This property gets no column, so its value is never written to or read from the table.
        Ignore(x => x.TransportRequestBiddingType);


        HasRequired(x => x.TransportRequest).WithMany(y => y.TransportRequestBiddings)
            .HasForeignKey(x => x.TransportRequestId);

        HasRequired(x => x.BiddingCompany).WithMany().HasForeignKey(x => x.BiddingCompanyId)
            .WillCascadeOnDelete(false);
        HasRequired(x => x.BiddingUser).WithMany().HasForeignKey(x => x.BiddingUserId).WillCascadeOnDelete(false);

        HasRequired(x => x.TransportRequestBiddingStatus).WithMany()
            .HasForeignKey(x => x.TransportRequestBiddingStatusId).WillCascadeOnDelete(false);

        HasOptional(x => x.Currency).WithMany().HasForeignKey(x => x.CurrencyId).WillCascadeOnDelete(false);
        HasOptional(x => x.Document).WithMany().HasForeignKey(x => x.DocumentId).WillCascadeOnDelete(false);
    }
}
