/*
 * A scheduled task that sends queued emails that are not yet sent and records each attempt. It
 * asks the queued email service for every unsent email with at most maxTries earlier attempts,
 * ordered by priority descending and then by creation time. It passes each email to the email
 * sender and saves the updated attempt count, plus the sent time on success.
 */
using System;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Tasks;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// Represents a task for sending queued message 
    /// </summary>
    public class QueuedMessagesSendTask : ITask
    {
        private readonly IQueuedEmailService _queuedEmailService;
        private readonly IEmailSender _emailSender;
        private readonly ILogger _logger;

        public QueuedMessagesSendTask(IQueuedEmailService queuedEmailService,
            IEmailSender emailSender, ILogger logger)
        {
            this._queuedEmailService = queuedEmailService;
            this._emailSender = emailSender;
            this._logger = logger;
        }

        /// <summary>
        /// Executes a task
        /// </summary>
        public virtual void Execute()
        {
            // SearchEmails keeps emails whose SentTries is at most 3. An email already tried 3
            // times is attempted once more, and after that its count of 4 excludes it.
            const int maxTries = 3;
            var queuedEmails = _queuedEmailService.SearchEmails(null, null,
                null, null, true, maxTries, false, 0, int.MaxValue);

            foreach (var queuedEmail in queuedEmails)
            {
                // Semicolon-separated lists are split with empty entries dropped, so "a;;b;" gives
                // two addresses. Blank fields are passed to the sender as null.
                var bcc = String.IsNullOrWhiteSpace(queuedEmail.Bcc)
                    ? null
                    : queuedEmail.Bcc.Split(new[]{';'}, StringSplitOptions.RemoveEmptyEntries);
                var cc = String.IsNullOrWhiteSpace(queuedEmail.CC)
                    ? null
                    : queuedEmail.CC.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    _emailSender.SendEmail(queuedEmail.EmailAccount, queuedEmail.Subject, queuedEmail.Body,
                        queuedEmail.From, queuedEmail.FromName, queuedEmail.To, queuedEmail.ToName,
                        queuedEmail.ReplyTo, queuedEmail.ReplyToName,
                        bcc, cc);

                    // Set only on success, which removes the email from later unsent-only
                    // searches.
                    queuedEmail.SentOn = DateTime.Now;
                }
                catch (Exception exc)
                {
                    _logger.Error(String.Format("Error sending e-mail. {0}", exc.Message), exc);
                }
                finally
                {
                    // Runs after both success and failure, so every attempt counts toward maxTries
                    // and is saved before the next email is sent.
                    queuedEmail.SentTries = queuedEmail.SentTries + 1;
                    _queuedEmailService.UpdateQueuedEmail(queuedEmail);
                }
            }
        }
    }
}
