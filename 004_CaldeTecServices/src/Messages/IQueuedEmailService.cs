using System;
using System.Collections.Generic;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Messages;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// Queued e-mail service
    /// </summary>
    public partial interface IQueuedEmailService
    {
        /// <summary>
        /// Inserts a queued e-mail
        /// </summary>
        void InsertQueuedEmail(QueuedEmail queuedEmail);

        /// <summary>
        /// Updates a queued e-mail
        /// </summary>
        void UpdateQueuedEmail(QueuedEmail queuedEmail);

        /// <summary>
        /// Deletes a queued e-mail
        /// </summary>
        void DeleteQueuedEmail(QueuedEmail queuedEmail);

        /// <summary>
        /// Gets a queued e-mail
        /// </summary>
        QueuedEmail GetQueuedEmailById(int queuedEmailId);

        /// <summary>
        /// Gets queued e-mails by identifiers
        /// </summary>
        IList<QueuedEmail> GetQueuedEmailsByIds(int[] queuedEmailIds);

        /// <summary>
        /// Searches queued e-mails
        /// </summary>
        IPagedList<QueuedEmail> SearchEmails(string fromEmail,
            string toEmail, DateTime? createdFrom, DateTime? createdTo,
            bool loadNotSentItemsOnly, int maxTries, bool loadNewest, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Deletes all queued e-mails
        /// </summary>
        void DeleteAllEmails();
    }
}
