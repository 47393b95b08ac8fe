/*
 * Presents one queued email message: priority name, sender, recipients, reply-to, CC and BCC,
 * subject and body, the sending account's name, the number of send attempts and the send time.
 * Dates come with formatted and relative text forms beside the raw values, and SubjectShort is a
 * second subject string with no display label. QueuedEmailValidator is attached through
 * FluentValidation's Validator attribute, and the address and text fields accept HTML through
 * AllowHtml.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Messages;

namespace CaldeTec.Web.Models.Messages
{
    [Validator(typeof(QueuedEmailValidator))]
    public partial class QueuedEmailModel : BaseAppEntityModel
    {
        
        /// <summary>
        /// The priority arrives as a name string, not as a numeric value.
        /// </summary>
        [AppResourceDisplayName("Web.QueuedMessages.Fields.PriorityName")]
        public string PriorityName { get; set; }

        
        [AppResourceDisplayName("Web.QueuedMessages.Fields.From")]
        [AllowHtml]
        public string From { get; set; }

        
        [AppResourceDisplayName("Web.QueuedMessages.Fields.FromName")]
        [AllowHtml]
        public string FromName { get; set; }

        
        [AppResourceDisplayName("Web.QueuedMessages.Fields.To")]
        [AllowHtml]
        public string To { get; set; }

        
        [AppResourceDisplayName("Web.QueuedMessages.Fields.ToName")]
        [AllowHtml]
        public string ToName { get; set; }

        
        [AppResourceDisplayName("Web.QueuedMessages.Fields.ReplyTo")]
        [AllowHtml]
        public string ReplyTo { get; set; }

        
        [AppResourceDisplayName("Web.QueuedMessages.Fields.ReplyToName")]
        [AllowHtml]
        public string ReplyToName { get; set; }

        
        /// <summary>
        /// CC and Bcc are single strings, so several addresses are held together in one value.
        /// </summary>
        [AppResourceDisplayName("Web.QueuedMessages.Fields.CC")]
        [AllowHtml]
        public string CC { get; set; }

        
        [AppResourceDisplayName("Web.QueuedMessages.Fields.Bcc")]
        [AllowHtml]
        public string Bcc { get; set; }

        
        [AppResourceDisplayName("Web.QueuedMessages.Fields.Subject")]
        [AllowHtml]
        public string Subject { get; set; }

        /// <summary>
        /// Has no display attribute; it is a separate string from Subject and is not computed from
        /// it here.
        /// </summary>
        public string SubjectShort { get; set; }

        
        /// <summary>
        /// Rendered with the TinyMCE editor template that UIHint selects.
        /// </summary>
        [AppResourceDisplayName("Web.QueuedMessages.Fields.Body")]
        [AllowHtml]
        [UIHint("TinyMCE")]
        public string Body { get; set; }

        
        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        public string CreatedOnFormatted { get; set; }
        public string CreatedOnRelativeFormat { get; set; }

        
        /// <summary>
        /// A plain count of send attempts, zero on a newly built model.
        /// </summary>
        [AppResourceDisplayName("Web.QueuedMessages.Fields.SentTries")]
        public int SentTries { get; set; }

        
        /// <summary>
        /// Nullable, so a message with no send time has SentOn null; its formatted strings are set
        /// on their own.
        /// </summary>
        [AppResourceDisplayName("Web.QueuedMessages.Fields.SentOn")]
        public DateTime? SentOn { get; set; }
        public string SentOnFormatted { get; set; }
        public string SentOnRelativeFormat { get; set; }

        
        [AppResourceDisplayName("Web.QueuedMessages.Fields.EmailAccountName")]
        [AllowHtml]
        public string EmailAccountName { get; set; }
    }
}
