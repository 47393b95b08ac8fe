/*
 * Binds the change-password form's old, new and confirmation passwords, checked by
 * ChangePasswordValidator, and returns a text outcome in Result.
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
    [Validator(typeof(ChangePasswordValidator))]
    public class ChangePasswordModel : BaseAppModel
    {
        /// <summary>
        /// DataType.Password makes editors render a password input, and AllowHtml keeps request
        /// validation from rejecting a password containing characters such as &lt; or &amp;.
        /// </summary>
        [AllowHtml]
        [DataType(DataType.Password)]
        [AppResourceDisplayName("Account.ChangePassword.Fields.OldPassword")]
        public string OldPassword { get; set; }

        [AllowHtml]
        [DataType(DataType.Password)]
        [AppResourceDisplayName("Account.ChangePassword.Fields.NewPassword")]
        public string NewPassword { get; set; }

        [AllowHtml]
        [DataType(DataType.Password)]
        [AppResourceDisplayName("Account.ChangePassword.Fields.ConfirmNewPassword")]
        public string ConfirmNewPassword { get; set; }


        public string Result { get; set; }
    }
}
