using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.TransportOrders
{
    /// <summary>
    /// Represents a TransportOrderHistory mapping configuration
    /// </summary>
    public partial class TransportOrderHistoryMap : AppEntityTypeConfiguration<TransportOrderHistory>
    {
        #region Ctor

        /// <summary>
        /// Developer can write here custom logic for mapping configurations, that will initialized at start-up
        /// </summary>
        public TransportOrderHistoryMap()
        {
            //Primary Key
            this.HasKey(x => x.Id);

            //Relationship
            this.HasRequired(x => x.TransportOrder).WithMany().HasForeignKey(x => x.TransportOrderId);

            // No cascade setting here, so the Entity Framework convention applies and removing a
            // status also removes history rows that use it.
            this.HasRequired(x => x.TransportOrderStatus).WithMany().HasForeignKey(x => x.TransportOrderStatusId);

            // Cascade is off so removing a user cannot erase the audit trail; such a user can't be
            // deleted while history rows point to them.
            this.HasRequired(x => x.User).WithMany().HasForeignKey(x => x.UserId).WillCascadeOnDelete(false);
        }

        #endregion
    }
}
