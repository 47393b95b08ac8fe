namespace CaldeTec.Core.Domain.Users
{
    /// <summary>
    /// Hours around now within which a user may date a new transport order (User.BeforeAfterTransportOrderCreateTime)
    /// </summary>
    public enum ExpirablePlanningDateTimeNumberOfHours
    {
        /// <summary>
        /// No limit
        /// </summary>
        None = 0
    }
}
