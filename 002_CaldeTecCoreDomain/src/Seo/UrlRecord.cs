namespace CaldeTec.Core.Domain.Seo
{
    /// <summary>
    /// Search-engine friendly name (slug) of an entity.
    /// </summary>
    public class UrlRecord : BaseEntity
    {
        public string EntityName { get; set; }
        public string Slug { get; set; }
    }
}
