/*
 * Binds the email for a password recovery request, checked by PasswordRecoveryValidator, returning
 * text in Result and a captcha display flag.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Users;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Users
{
    [Validator(typeof(PasswordRecoveryValidator))]
    public class PasswordRecoveryModel : BaseAppModel
    {
        [AllowHtml]
        [AppResourceDisplayName("Web.PasswordRecovery.Fields.Email")]
        public string Email { get; set; }
        public string Result { get; set; }
        public bool DisplayCaptcha { get; set; }
    }
}
