namespace CaldeTec.Core.Domain.Stores
{
    /// <summary>
    /// The site: its name and addresses.
    /// </summary>
    public class Store : BaseEntity
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public bool SslEnabled { get; set; }
        public string SecureUrl { get; set; }
    }
}
