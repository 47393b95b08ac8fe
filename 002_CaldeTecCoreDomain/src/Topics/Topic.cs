/*
 * Holds one content page: system name, sitemap and list flags, order position, password
 * protection, title and body, its template id and meta fields.
 */
namespace CaldeTec.Core.Domain.Topics
{
    /// <summary>
    /// Content page (topic), shown through its topic template.
    /// </summary>
    public class Topic : BaseEntity
    {
        public string SystemName { get; set; }
        public bool IncludeInSitemap { get; set; }
        public bool IncludeInDetailsPageList { get; set; }
        public int DisplayOrder { get; set; }
        /// <summary>
        /// IsPasswordProtected and Password are separate properties, and nothing here sets one when
        /// the other changes.
        /// </summary>
        public bool IsPasswordProtected { get; set; }
        public string Password { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// A plain id; no navigation to the template is declared here.
        /// </summary>
        public int TopicTemplateId { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescription { get; set; }
        public string MetaTitle { get; set; }
    }
}
