/*
 * Describes one user's recent activity for display: user text, last IP address, location, last
 * activity time and last visited page. Its display names are literal Turkish labels rather than
 * dotted resource keys.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.Web;

namespace CaldeTec.Web.Models.UserManagement
{
    public class OnlineUserModel : BaseAppEntityModel
    {
        #region Properties

        [AppResourceDisplayName("Kullanıcı")]
        public string UserInfo { get; set; }

        [AppResourceDisplayName("IP Adresi")]
        public string LastIpAddress { get; set; }

        [AppResourceDisplayName("Yeri")]
        public string Location { get; set; }

        [AppResourceDisplayName("Son Aktivite Tarihi")]
        public DateTime LastActivityDate { get; set; }

        [AppResourceDisplayName("Son Ziyaret Ettiği Sayfa")]
        public string LastVisitedPage { get; set; }

        #endregion
    }
}
