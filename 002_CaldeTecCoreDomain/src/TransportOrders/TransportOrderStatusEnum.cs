namespace CaldeTec.Core.Domain.TransportOrders
{
    /// <summary>
    /// Ids of TransportOrderStatus rows that the code names
    /// </summary>
    public enum TransportOrderStatusEnum
    {
        /// <summary>
        /// Loaded: the vehicle is on its way (the status id the clearance SQL leaves out)
        /// </summary>
        Boarded = 9
    }
}
