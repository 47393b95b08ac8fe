/*
 * Binds the login form's email, password and remember-me choice, checked by LoginValidator;
 * AllowHtml lets email and password contain markup characters, and DataType.Password renders a
 * password input.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Users;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Users
{
    [Validator(typeof(LoginValidator))]
    public class LoginModel : BaseAppModel
    {
        [AppResourceDisplayName("Web.Login.Fields.Email")]
        [AllowHtml]
        public string Email { get; set; }

        [DataType(DataType.Password)]
        [AppResourceDisplayName("Web.Login.Fields.Password")]
        [AllowHtml]
        public string Password { get; set; }

        [AppResourceDisplayName("Web.Login.Fields.RememberMe")]
        public bool RememberMe { get; set; }

        /// <summary>
        /// No display-name attribute; this flag is set on the model rather than entered by the
        /// user.
        /// </summary>
        public bool DisplayCaptcha { get; set; }
    }
}
