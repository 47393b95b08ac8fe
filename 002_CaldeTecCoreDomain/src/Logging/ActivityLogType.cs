namespace CaldeTec.Core.Domain.Logging
{
    /// <summary>
    /// Kind of user activity; SystemKeyword names it in code, Enabled switches its logging.
    /// </summary>
    public class ActivityLogType : BaseEntity
    {
        public string SystemKeyword { get; set; }
        public string Name { get; set; }
        public bool Enabled { get; set; }
    }
}
