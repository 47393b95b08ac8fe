/*
 * Holds one e-mail message template for editing, checked by MessageTemplateValidator, with the
 * select list of e-mail accounts to pick the sender from.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Messages;

namespace CaldeTec.Web.Models.Messages
{
    /// <summary>
    /// Edit model of an e-mail message template.
    /// </summary>
    [Validator(typeof(MessageTemplateValidator))]
    public partial class MessageTemplateModel : BaseAppEntityModel
    {
        /// <summary>
        /// The account list starts empty rather than null, so the view can enumerate it before it
        /// is filled.
        /// </summary>
        public MessageTemplateModel()
        {
            AvailableEmailAccounts = new List<SelectListItem>();
        }

        /// <summary>
        /// The tokens the template body may use, as one display string.
        /// </summary>
        [AppResourceDisplayName("Web.MessageTemplates.Fields.AllowedTokens")]
        public string AllowedTokens { get; set; }

        [AppResourceDisplayName("Web.MessageTemplates.Fields.Name")]
        public string Name { get; set; }

        [AppResourceDisplayName("Web.MessageTemplates.Fields.BccEmailAddresses")]
        public string BccEmailAddresses { get; set; }

        [AppResourceDisplayName("Web.MessageTemplates.Fields.Subject")]
        public string Subject { get; set; }

        /// <summary>
        /// AllowHtml makes MVC request validation accept markup for this property only, so an HTML
        /// body can be posted while markup in the other fields is still rejected.
        /// </summary>
        [AllowHtml]
        [AppResourceDisplayName("Web.MessageTemplates.Fields.Body")]
        public string Body { get; set; }

        [AppResourceDisplayName("Web.MessageTemplates.Fields.IsActive")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Not nullable, so it binds as 0 when no account is chosen.
        /// </summary>
        [AppResourceDisplayName("Web.MessageTemplates.Fields.EmailAccount")]
        public int EmailAccountId { get; set; }

        public IList<SelectListItem> AvailableEmailAccounts { get; set; }
    }
}
