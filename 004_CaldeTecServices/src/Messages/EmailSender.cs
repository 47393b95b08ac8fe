/*
 * Sends HTML e-mail over SMTP using the host, port, SSL flag and credentials held on an
 * EmailAccount. Both public methods build a MailMessage through CreateMessage. The attachment
 * variant then adds documents loaded through the document service. Both hand the message to Send,
 * which opens a fresh SmtpClient for each message. The message sits in a using block, so it and
 * any attachment streams are disposed once sending returns or throws.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Services.Media;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// Sends e-mail over SMTP with the host, port and credentials of the e-mail account
    /// </summary>
    public partial class EmailSender : IEmailSender
    {
        #region Fields

        /// <summary>
        /// Used only to look up documents by id and load their bytes for attachments.
        /// </summary>
        private readonly IDocumentService _documentService;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public EmailSender(IDocumentService documentService)
        {
            this._documentService = documentService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Builds the message of the arguments
        /// </summary>
        protected virtual MailMessage CreateMessage(string subject, string body,
            string fromAddress, string fromName, string toAddress, string toName,
            string replyToAddress, string replyToName,
            IEnumerable<string> bcc, IEnumerable<string> cc)
        {
            var message = new MailMessage();
            // MailAddress parses the address text, so a malformed from or to address throws
            // FormatException here, before anything is sent.
            message.From = new MailAddress(fromAddress, fromName);
            message.To.Add(new MailAddress(toAddress, toName));
            // Reply-To is added only when an address is given; a replyToName on its own is
            // ignored.
            if (!string.IsNullOrEmpty(replyToAddress))
                message.ReplyToList.Add(new MailAddress(replyToAddress, replyToName));

            // Null lists are allowed. Blank entries are skipped and the rest are trimmed, so a
            // list holding one blank entry and one padded entry adds only the padded one, trimmed.
            if (bcc != null)
                foreach (var address in bcc)
                    if (!string.IsNullOrWhiteSpace(address))
                        message.Bcc.Add(address.Trim());

            if (cc != null)
                foreach (var address in cc)
                    if (!string.IsNullOrWhiteSpace(address))
                        message.CC.Add(address.Trim());

            message.Subject = subject;
            message.Body = body;
            // The body is always flagged as HTML, so callers pass HTML, not plain text.
            message.IsBodyHtml = true;

            return message;
        }

        /// <summary>
        /// Sends the message through the account's SMTP server
        /// </summary>
        protected virtual void Send(EmailAccount emailAccount, MailMessage message)
        {
            // A new client is made for each call and disposed when the send finishes, so no
            // connection carries over between messages.
            using (var smtpClient = new SmtpClient())
            {
                smtpClient.UseDefaultCredentials = emailAccount.UseDefaultCredentials;
                smtpClient.Host = emailAccount.OutgoingHost;
                // A null OutgoingPort falls back to port 25.
                smtpClient.Port = emailAccount.OutgoingPort ?? 25;
                smtpClient.EnableSsl = emailAccount.EnableSsl;
                // With UseDefaultCredentials the process's own network credentials are used and
                // Username and Password are ignored; otherwise those two form the login.
                smtpClient.Credentials = emailAccount.UseDefaultCredentials
                    ? CredentialCache.DefaultNetworkCredentials
                    : new NetworkCredential(emailAccount.Username, emailAccount.Password);
                smtpClient.Send(message);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends an e-mail
        /// </summary>
        public virtual void SendEmail(EmailAccount emailAccount, string subject, string body,
            string fromAddress, string fromName, string toAddress, string toName,
            string replyToAddress = null, string replyToName = null,
            IEnumerable<string> bcc = null, IEnumerable<string> cc = null)
        {
            // Disposing the message after Send frees its resources whether the send succeeds or
            // throws.
            using (var message = CreateMessage(subject, body, fromAddress, fromName, toAddress, toName, replyToAddress, replyToName, bcc, cc))
            {
                Send(emailAccount, message);
            }
        }

        /// <summary>
        /// Sends an e-mail with the given documents attached
        /// </summary>
        public virtual void SendEmailWithAttachments(EmailAccount emailAccount, string subject, string body,
            string fromAddress, string fromName, string toAddress, string toName,
            List<int> documentIds = null,
            string replyToAddress = null, string replyToName = null,
            IEnumerable<string> bcc = null, IEnumerable<string> cc = null)
        {
            using (var message = CreateMessage(subject, body, fromAddress, fromName, toAddress, toName, replyToAddress, replyToName, bcc, cc))
            {
                // A null list means no attachments. The documents are fetched in one call, with
                // the ids copied to an array.
                if (documentIds != null)
                {
                    foreach (var document in _documentService.GetDocumentsByIds(documentIds.ToArray()))
                    {
                        var binary = _documentService.LoadDocumentBinary(document);
                        // Documents whose content is missing or empty are skipped silently rather
                        // than attached as zero-length files.
                        if (binary == null || binary.Length == 0)
                            continue;

                        // The MemoryStream wraps the loaded bytes and is disposed with the
                        // message's attachments when the outer using ends, so it must stay open
                        // until then.
                        message.Attachments.Add(new Attachment(new MemoryStream(binary), document.FileName, document.MimeType));
                    }
                }

                // All attachments are added before sending, so an exception while loading
                // documents means nothing is sent.
                Send(emailAccount, message);
            }
        }

        #endregion
    }
}
