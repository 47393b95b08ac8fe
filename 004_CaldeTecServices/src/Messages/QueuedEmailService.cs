using System;
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Data;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Services.Events;
using CaldeTec.Core.Domain.Messages;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// Queued email service
    /// </summary>
    public class QueuedEmailService : IQueuedEmailService
    {
        #region Fields

        private readonly IRepository<QueuedEmail> _queuedEmailRepository;
        private readonly IDbContext _dbContext;
        private readonly IDataProvider _dataProvider;
        private readonly IEventPublisher _eventPublisher;
        private readonly CommonSettings _commonSettings;

        #endregion

        #region Ctor

        public QueuedEmailService(IRepository<QueuedEmail> queuedEmailRepository, IEventPublisher eventPublisher,
            IDbContext dbContext, IDataProvider dataProvider, CommonSettings commonSettings)
        {
            this._queuedEmailRepository = queuedEmailRepository;
            this._eventPublisher = eventPublisher;
            this._dbContext = dbContext;
            this._dataProvider = dataProvider;
            this._commonSettings = commonSettings;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a queued email
        /// </summary>
        /// <param name="queuedEmail">Queued email</param>
        public virtual void InsertQueuedEmail(QueuedEmail queuedEmail)
        {
            if (queuedEmail == null)
                throw new ArgumentNullException("queuedEmail");

            _queuedEmailRepository.Insert(queuedEmail);

            //event notification
            _eventPublisher.EntityInserted(queuedEmail);
        }

        /// <summary>
        /// Updates a queued email
        /// </summary>
        /// <param name="queuedEmail">Queued email</param>
        public virtual void UpdateQueuedEmail(QueuedEmail queuedEmail)
        {
            if (queuedEmail == null)
                throw new ArgumentNullException("queuedEmail");

            _queuedEmailRepository.Update(queuedEmail);

            //event notification
            _eventPublisher.EntityUpdated(queuedEmail);
        }

        /// <summary>
        /// Deleteds a queued email
        /// </summary>
        /// <param name="queuedEmail">Queued email</param>
        public virtual void DeleteQueuedEmail(QueuedEmail queuedEmail)
        {
            if (queuedEmail == null)
                throw new ArgumentNullException("queuedEmail");

            _queuedEmailRepository.Delete(queuedEmail);

            //event notification
            _eventPublisher.EntityDeleted(queuedEmail);
        }

        /// <summary>
        /// Gets a queued email by identifier
        /// </summary>
        /// <param name="queuedEmailId">Queued email identifier</param>
        /// <returns>Queued email</returns>
        public virtual QueuedEmail GetQueuedEmailById(int queuedEmailId)
        {
            // Id 0 returns null without querying the repository.
            if (queuedEmailId == 0)
                return null;

            return _queuedEmailRepository.GetById(queuedEmailId);
        }

        /// <summary>
        /// Get queued emails by identifiers
        /// </summary>
        /// <param name="queuedEmailIds">queued email identifiers</param>
        /// <returns>Queued emails</returns>
        public virtual IList<QueuedEmail> GetQueuedEmailsByIds(int[] queuedEmailIds)
        {
            // Null or empty input returns an empty list, never null.
            if (queuedEmailIds == null || queuedEmailIds.Length == 0)
                return new List<QueuedEmail>();

            var query = from qe in _queuedEmailRepository.Table
                        where queuedEmailIds.Contains(qe.Id)
                        select qe;
            // Loads all matches in one query, then reorders them in memory to follow the given id
            // order. Ids with no row are skipped. A repeated id adds the same entity twice.
            var queuedEmails = query.ToList();
            //sort by passed identifiers
            var sortedQueuedEmails = new List<QueuedEmail>();
            foreach (int id in queuedEmailIds)
            {
                var queuedEmail = queuedEmails.Find(x => x.Id == id);
                if (queuedEmail != null)
                    sortedQueuedEmails.Add(queuedEmail);
            }
            return sortedQueuedEmails;
        }

        /// <summary>
        /// Searches queued emails
        /// </summary>
        /// <param name="fromEmail">From Email</param>
        /// <param name="toEmail">To Email</param>
        /// <param name="createdFrom">Created date from (UTC); null to load all records</param>
        /// <param name="createdTo">Created date to (UTC); null to load all records</param>
        /// <param name="loadNotSentItemsOnly">A value indicating whether to load only not sent emails</param>
        /// <param name="maxTries">Maximum send tries</param>
        /// <param name="loadNewest">A value indicating whether we should sort queued email descending; otherwise, ascending.</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Email item list</returns>
        public virtual IPagedList<QueuedEmail> SearchEmails(string fromEmail,
            string toEmail, DateTime? createdFrom, DateTime? createdTo,
            bool loadNotSentItemsOnly, int maxTries, bool loadNewest, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Null becomes empty and the value is trimmed. A blank filter is not applied at all.
            // Non-blank filters match by substring.
            fromEmail = (fromEmail ?? string.Empty).Trim();
            toEmail = (toEmail ?? string.Empty).Trim();

            var query = _queuedEmailRepository.Table;
            if (!string.IsNullOrEmpty(fromEmail))
                query = query.Where(qe => qe.From.Contains(fromEmail));

            if (!string.IsNullOrEmpty(toEmail))
                query = query.Where(qe => qe.To.Contains(toEmail));

            // Both date bounds are inclusive and are compared with CreatedOn as given.
            if (createdFrom.HasValue)
                query = query.Where(qe => qe.CreatedOn >= createdFrom);

            if (createdTo.HasValue)
                query = query.Where(qe => qe.CreatedOn <= createdTo);

            if (loadNotSentItemsOnly)
                query = query.Where(qe => !qe.SentOn.HasValue);

            // Always applied. With maxTries 3, rows with SentTries 0 through 3 match.
            query = query.Where(qe => qe.SentTries <= maxTries);                

            // With loadNewest, rows are newest first. Otherwise a higher PriorityId comes first,
            // then the oldest first; the send task uses this order.
            query = loadNewest ?
                query.OrderByDescending(qe => qe.CreatedOn) :
                query.OrderByDescending(qe => qe.PriorityId).ThenBy(qe => qe.CreatedOn);

            // With the default pageSize of int.MaxValue, the first page holds every match.
            var queuedEmails = new PagedList<QueuedEmail>(query, pageIndex, pageSize);
            return queuedEmails;
        }

        /// <summary>
        /// Delete all email
        /// </summary>
        public virtual void DeleteAllEmails()
        {
            // Truncates only when both the setting and the data provider allow it. Neither path
            // publishes EntityDeleted, unlike DeleteQueuedEmail.
            if (_commonSettings.UseStoredProceduresIfSupported && _dataProvider.StoredProceduredSupported)
            {
                //although it's not a stored procedure we use it to ensure that a database supports them
                //we cannot wait until EF team has it implemented - http://data.uservoice.com/forums/72025-entity-framework-feature-suggestions/suggestions/1015357-batch-cud-support

                //do all databases support "Truncate command"?
                var tableName = _dbContext.GetTableName<QueuedEmail>();
                // The table name is wrapped in square brackets.
                _dbContext.ExecuteSqlCommand(String.Format("TRUNCATE TABLE [{0}]", tableName));
            }
            else
            {
                // Loads every row and calls the repository's Delete once per row.
                var queuedEmails = _queuedEmailRepository.Table.ToList();
                foreach (var qe in queuedEmails)
                    _queuedEmailRepository.Delete(qe);
            }
        }

        #endregion
    }
}
