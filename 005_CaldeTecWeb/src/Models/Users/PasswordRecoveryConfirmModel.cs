/*
 * Binds the new and confirmation passwords for a password recovery step, checked by
 * PasswordRecoveryConfirmValidator, and returns an outcome flag and text.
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
    [Validator(typeof(PasswordRecoveryConfirmValidator))]
    public class PasswordRecoveryConfirmModel : BaseAppModel
    {
        [AllowHtml]
        [DataType(DataType.Password)]
        [AppResourceDisplayName("Account.PasswordRecovery.NewPassword")]
        public string NewPassword { get; set; }

        [AllowHtml]
        [DataType(DataType.Password)]
        [AppResourceDisplayName("Account.PasswordRecovery.ConfirmNewPassword")]
        public string ConfirmNewPassword { get; set; }

        /// <summary>
        /// Plain flags and text with no display attributes, so they travel with the model without
        /// appearing as labelled fields.
        /// </summary>
        public bool DisablePasswordChanging { get; set; }
        public string ResultText { get; set; }
        public bool Result { get; set; }
    }
}
