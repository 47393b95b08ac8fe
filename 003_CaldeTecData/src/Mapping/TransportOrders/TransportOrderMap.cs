/*
 * Maps the transport order entity. Id is the key and the order number is required, at most 20
 * characters. The free-text columns have length caps, and TollFee and TotalWeight keep two decimal
 * places. Foreign keys point to the request, bidding, status, carrier and contractor companies,
 * several users, transfer type, clearance balance and destination route. None of these links
 * declares an inverse collection or cascades on delete, so a referenced row cannot be deleted
 * while an order still points at it.
 */
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportOrders
{
    /// <summary>
    /// Represents a TransportOrder mapping configuration
    /// </summary>
    public partial class TransportOrderMap : AppEntityTypeConfiguration<TransportOrder>
    {
        #region Ctor

        /// <summary>
        /// Developer can write here custom logic for mapping configurations, that will initialized at start-up
        /// </summary>
        public TransportOrderMap()
        {
            //Primary Key
            this.HasKey(x => x.Id);

            //Fields
            this.Property(x => x.TransportOrderNumber).IsRequired().HasMaxLength(20);

            // Length caps only: unlike TransportOrderNumber, these text columns are not marked
            // required, so they may be null.
            this.Property(x => x.Description).HasMaxLength(500);

            this.Property(x => x.TemplateName).HasMaxLength(100);

            this.Property(x => x.ServiceCode).HasMaxLength(200);

            // Precision 18 with scale 2 leaves 16 digits before the point, so the largest value is
            // 9999999999999999.99 and a third decimal place is not kept.
            this.Property(x => x.TollFee).HasPrecision(18, 2);

            this.Property(x => x.TotalWeight).HasPrecision(18, 2);

            //Relationship
            this.HasRequired(x => x.TransportRequest).WithMany().HasForeignKey(x => x.TransportRequestId).WillCascadeOnDelete(false);

            // Optional, so TransportRequestBiddingId is nullable and an order can exist without a
            // bidding.
            this.HasOptional(x => x.TransportRequestBidding).WithMany().HasForeignKey(x => x.TransportRequestBiddingId).WillCascadeOnDelete(false);

            this.HasRequired(x => x.TransportOrderStatus).WithMany().HasForeignKey(x => x.TransportOrderStatusId).WillCascadeOnDelete(false);

            // Both company keys are required and non-nullable, so every order stores a carrier and
            // a contractor.
            this.HasRequired(x => x.CarrierCompany).WithMany().HasForeignKey(x => x.CarrierCompanyId).WillCascadeOnDelete(false);

            this.HasRequired(x => x.ContractorCompany).WithMany().HasForeignKey(x => x.ContractorCompanyId).WillCascadeOnDelete(false);

            this.HasRequired(x => x.TransportOrderOpenedByUser).WithMany().HasForeignKey(x => x.TransportOrderOpenedByUserId).WillCascadeOnDelete(false);

            this.HasRequired(x => x.TransportOrderCreatedByUser).WithMany().HasForeignKey(x => x.TransportOrderCreatedByUserId).WillCascadeOnDelete(false);

            this.HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);

            this.HasOptional(x => x.DeletedByUser).WithMany().HasForeignKey(x => x.DeletedByUserId).WillCascadeOnDelete(false);

            this.HasRequired(x => x.TransferType).WithMany().HasForeignKey(x => x.TransferTypeId).WillCascadeOnDelete(false);

            this.HasOptional(x => x.TransportVehicleClearanceBalance).WithMany().HasForeignKey(x => x.TransportVehicleClearanceBalanceId).WillCascadeOnDelete(false);

            this.HasOptional(x => x.TransportDestinationRoute).WithMany().HasForeignKey(x => x.TransportDestinationRouteId).WillCascadeOnDelete(false);
        }

        #endregion
    }
}
