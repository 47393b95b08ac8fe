namespace CaldeTec.Core.Domain.TransportOrders
{
    /// <summary>
    /// Ids of TransportOrderStatus rows that the code names
    /// </summary>
    public enum TransportOrderStatusEnum
    {
        /// <summary>
        /// Open: the default status of a new order
        /// </summary>
        Created = 1,

        /// <summary>
        /// Completed: the vehicle has delivered
        /// </summary>
        Finished = 4,

        /// <summary>
        /// Loaded: the vehicle is on its way (the status id the clearance SQL leaves out)
        /// </summary>
        Boarded = 9
    }
}
