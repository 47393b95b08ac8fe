/*
 * Carries an account activation outcome flag and its display text.
 */
using CaldeTec.Web.Framework.Mvc;
using System.Web;

namespace CaldeTec.Web.Models.Users
{
    public class AccountActivationModel : BaseAppModel
    {
        public bool Result { get; set; }
        public string ResultText { get; set; }
    }
}
