using System.Collections.Generic;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Topics
{
    /// <summary>
    /// A public CMS topic page; title and body are left empty for a password-protected topic
    /// until the password is given.
    /// </summary>
    public partial class TopicModel : BaseAppEntityModel
    {
        public TopicModel()
        {
            AvailableTopicItems = new List<AvailableTopicItem>();
        }

        public string SystemName { get; set; }

        public bool IncludeInSitemap { get; set; }

        public bool IsPasswordProtected { get; set; }

        public string Title { get; set; }

        public string Body { get; set; }

        public string MetaKeywords { get; set; }

        public string MetaDescription { get; set; }

        public string MetaTitle { get; set; }

        public string SeName { get; set; }

        public int TopicTemplateId { get; set; }

        /// <summary>
        /// Topics listed beside the page (those included in the details page list).
        /// </summary>
        public IList<AvailableTopicItem> AvailableTopicItems { get; set; }

        #region Nested classes

        /// <summary>
        /// Link to another topic.
        /// </summary>
        public partial class AvailableTopicItem
        {
            public int Id { get; set; }

            public string Name { get; set; }

            public string Url { get; set; }
        }

        #endregion
    }
}
