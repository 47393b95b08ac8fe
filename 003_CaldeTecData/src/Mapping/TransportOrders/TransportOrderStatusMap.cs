using CaldeTec.Core.Domain.TransportOrders;

namespace CaldeTec.Data.Mapping.TransportOrders
{
    /// <summary>
    /// Represents a TransportOrderStatus mapping configuration
    /// </summary>
    public partial class TransportOrderStatusMap : AppEntityTypeConfiguration<TransportOrderStatus>
    {
        #region Ctor

        /// <summary>
        /// Developer can write here custom logic for mapping configurations, that will initialized at start-up
        /// </summary>
        public TransportOrderStatusMap()
        {
            //Primary Key
            this.HasKey(x => x.Id);

            // The description is required and capped at 250 characters, matching the attachment
            // status description.
            this.Property(x => x.TransportOrderStatusDescription).IsRequired().HasMaxLength(250);
        }

        #endregion
    }
}
