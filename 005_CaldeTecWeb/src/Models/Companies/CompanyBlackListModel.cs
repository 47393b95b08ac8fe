/*
 * View model for one blacklist entry, in which a blocking company and user block another company
 * and, optionally, one of its users; each id is paired with a name for display.
 */
using System;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Framework;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Companies
{
    public class CompanyBlackListModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.Companies.BlackLists.Fields.BlockingCompany")]
        public int BlockingCompanyId { get; set; }

        [AppResourceDisplayName("Web.Companies.BlackLists.Fields.BlockingCompany")]
        public string BlockingCompanyName { get; set; }

        [AppResourceDisplayName("Web.Companies.BlackLists.Fields.BlockingUser")]
        public int BlockingUserId { get; set; }

        [AppResourceDisplayName("Web.Companies.BlackLists.Fields.BlockingUser")]
        public string BlockingUserFullName { get; set; }

        [AppResourceDisplayName("Web.Companies.BlackLists.Fields.BlockedCompany")]
        public int BlockedCompanyId { get; set; }

        [AppResourceDisplayName("Web.Companies.BlackLists.Fields.BlockedCompany")]
        public string BlockedCompanyName { get; set; }

        /// <summary>
        /// Nullable, unlike BlockingUserId, so an entry can be held with no blocked user id.
        /// </summary>
        [AppResourceDisplayName("Web.Companies.BlackLists.Fields.BlockedUser")]
        public int? BlockedUserId { get; set; }

        [AppResourceDisplayName("Web.Companies.BlackLists.Fields.BlockedUser")]
        public string BlockedUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// CreatedOnRelativeFormat and CreatadOnFormatted carry no label attribute; they are string
        /// forms of CreatedOn for display, set by whatever fills the model.
        /// </summary>
        public string CreatedOnRelativeFormat { get; set; }

        public string CreatadOnFormatted { get; set; }

        [AppResourceDisplayName("Web.Companies.BlackLists.Fields.Description")]
        public string Description { get; set; }
    }
}
