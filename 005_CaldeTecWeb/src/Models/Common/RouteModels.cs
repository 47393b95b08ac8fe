/*
 * Small value holders for the route values of several list and search pages; each implements
 * IRouteValues and carries a page number, and some carry extra keys.
 */
using System.Web.Mvc;
using FluentValidation.Attributes;
 

namespace CaldeTec.Web.Models.Common
{
    /// <summary>
    /// Lowercase property names are kept as they stand; when an object like this is turned into
    /// route values, each property name becomes the key, so renaming one changes the generated URL.
    /// </summary>
    public class RouteValues : IRouteValues
    {
        public int id { get; set; }
        public string slug { get; set; }
        public int page { get; set; }
    }
    public class ForumSearchRouteValues : IRouteValues
    {
        /// <summary>
        /// Every search field is a string, so a missing value binds as null; page is the only int
        /// and stays 0 when absent.
        /// </summary>
        public string searchterms { get; set; }
        public string adv { get; set; }
        public string forumId { get; set; }
        public string within { get; set; }
        public string limitDays { get; set; }
        public int page { get; set; }
    }
    public class PrivateMessageRouteValues : IRouteValues
    {
        public string tab { get; set; }
        public int page { get; set; }
    }
    public class ForumActiveDiscussionsRouteValues : IRouteValues
    {
        public int page { get; set; }
    }
    public class ForumSubscriptionsRouteValues : IRouteValues
    {
        public int page { get; set; }
    }
    public class BackInStockSubscriptionsRouteValues : IRouteValues
    {
        public int page { get; set; }
    }
}
