/*
 * Carries one attachment of a user message for binding and display, with
 * UserMessageAttachmentValidator checking posted values through the Validator attribute.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.UserMessages;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace CaldeTec.Web.Models.UserMessages
{
    [Validator(typeof(UserMessageAttachmentValidator))]
    public class UserMessageAttachmentModel : BaseAppEntityModel
    {
        public int UserMessageId { get; set; }

        /// <summary>
        /// Nullable, so a form posted without a chosen document binds to null rather than zero, and
        /// UIHint renders it with the editor template named Document.
        /// </summary>
        [AppResourceDisplayName("Web.UserMessages.Attachments.Fields.Document")]
        [UIHint("Document")]
        public int? DocumentId { get; set; }
        public string DocumentUrl { get; set; }
        public string DocumentExtension { get; set; }

        [AppResourceDisplayName("Web.UserMessages.Attachments.Fields.Description")]
        public string Description { get; set; }
        public string iconPath { get; set; }
    }
}
