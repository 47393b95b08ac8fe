/*
 * Holds the user message listing page's search text, unread count and three dropdown option lists.
 * The constructor creates the lists empty, so a view can enumerate them before any options are
 * added, and setting one to null later removes that guarantee.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.UserMessages
{
    public class UserMessageListModel : BaseAppModel
    {

        public UserMessageListModel()
        {
            TransportRequestBiddingGroups = new List<SelectListItem>();
            TransportRequestGroups = new List<SelectListItem>();
            TransportOrderGroups = new List<SelectListItem>();
        }

        [AppResourceDisplayName("Web.UserMessages.Fields.SearchString")]
        public string SearchString { get; set; }
        public int UnreadMessageCount { get; set; }

        public IList<SelectListItem> TransportRequestBiddingGroups { get; set; }
        public IList<SelectListItem> TransportRequestGroups { get; set; }
        public IList<SelectListItem> TransportOrderGroups { get; set; }
    }
}
