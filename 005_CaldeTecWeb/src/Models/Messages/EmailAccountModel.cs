/*
 * Holds the settings of one email account: address and display name, incoming and outgoing host
 * and port, login credentials, SSL and default-credential flags, whether it is the default
 * account, and an address for a test message. EmailAccountValidator is attached through
 * FluentValidation's Validator attribute. Every string field carries AllowHtml, so MVC request
 * validation does not reject values that contain characters such as angle brackets.
 */
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Messages;

namespace CaldeTec.Web.Models.Messages
{
    [Validator(typeof(EmailAccountValidator))]
    public partial class EmailAccountModel : BaseAppEntityModel
    {
        
        [AppResourceDisplayName("Web.EmailAccounts.Fields.Email")]
        [AllowHtml]
        public string Email { get; set; }

        
        [AppResourceDisplayName("Web.EmailAccounts.Fields.DisplayName")]
        [AllowHtml]
        public string DisplayName { get; set; }

        
        [AppResourceDisplayName("Web.EmailAccounts.Fields.IncomingHost")]
        [AllowHtml]
        public string IncomingHost { get; set; }

        
        /// <summary>
        /// Ports are nullable, so an empty port field binds to null rather than zero.
        /// </summary>
        [AppResourceDisplayName("Web.EmailAccounts.Fields.IncomingPort")]
        public int? IncomingPort { get; set; }

        
        [AppResourceDisplayName("Web.EmailAccounts.Fields.OutgoingHost")]
        [AllowHtml]
        public string OutgoingHost { get; set; }

        
        [AppResourceDisplayName("Web.EmailAccounts.Fields.OutgoingPort")]
        public int? OutgoingPort { get; set; }

        
        [AppResourceDisplayName("Web.EmailAccounts.Fields.Username")]
        [AllowHtml]
        public string Username { get; set; }

        
        [AppResourceDisplayName("Web.EmailAccounts.Fields.Password")]
        [AllowHtml]
        public string Password { get; set; }

        
        [AppResourceDisplayName("Web.EmailAccounts.Fields.EnableSsl")]
        public bool EnableSsl { get; set; }

        
        /// <summary>
        /// A flag separate from Username and Password; the model does not clear or ignore those
        /// when it is set.
        /// </summary>
        [AppResourceDisplayName("Web.EmailAccounts.Fields.UseDefaultCredentials")]
        public bool UseDefaultCredentials { get; set; }

        
        [AppResourceDisplayName("Web.EmailAccounts.Fields.IsDefaultEmailAccount")]
        public bool IsDefaultEmailAccount { get; set; }

        /// <summary>
        /// The address entered for a test message, kept on the same model as the account settings.
        /// </summary>
        [AppResourceDisplayName("Web.EmailAccounts.Fields.SendTestEmailTo")]
        [AllowHtml]
        public string SendTestEmailTo { get; set; }
    }
}
