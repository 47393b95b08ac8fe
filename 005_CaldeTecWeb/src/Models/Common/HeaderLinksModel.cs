/*
 * Carries sign-in state, the user's full name and an alert message for the page header links.
 */
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Common
{
    public class HeaderLinksModel : BaseAppModel
    {
        public bool IsAuthenticated { get; set; }
        public string UserFullname { get; set; }

        public string AlertMessage { get; set; }
    }
}
