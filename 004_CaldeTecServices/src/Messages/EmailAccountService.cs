/*
 * Manages the e-mail account rows. Each write goes to the repository first and is then announced
 * through the event publisher, so subscribers only hear of changes already handed to storage.
 * Insert tidies the account's strings before saving, delete refuses to remove the only remaining
 * account, and reads go straight to the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Core;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Services.Events;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// E-mail account service
    /// </summary>
    public partial class EmailAccountService : IEmailAccountService
    {
        #region Fields

        private readonly IRepository<EmailAccount> _emailAccountRepository;
        private readonly IEventPublisher _eventPublisher;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public EmailAccountService(IRepository<EmailAccount> emailAccountRepository,
            IEventPublisher eventPublisher)
        {
            this._emailAccountRepository = emailAccountRepository;
            this._eventPublisher = eventPublisher;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts an e-mail account
        /// </summary>
        public virtual void InsertEmailAccount(EmailAccount emailAccount)
        {
            if (emailAccount == null)
                throw new ArgumentNullException("emailAccount");

            // Each string goes through CommonHelper.EnsureNotNull and then Trim, so a DisplayName
            // of "  Sales " is stored as "Sales". Update does not repeat this, so values changed
            // later are stored as given.
            emailAccount.Email = CommonHelper.EnsureNotNull(emailAccount.Email).Trim();
            emailAccount.DisplayName = CommonHelper.EnsureNotNull(emailAccount.DisplayName).Trim();
            emailAccount.OutgoingHost = CommonHelper.EnsureNotNull(emailAccount.OutgoingHost).Trim();
            emailAccount.Username = CommonHelper.EnsureNotNull(emailAccount.Username).Trim();
            // The password is trimmed too, so leading or trailing spaces typed into it are not
            // kept.
            emailAccount.Password = CommonHelper.EnsureNotNull(emailAccount.Password).Trim();

            _emailAccountRepository.Insert(emailAccount);
            // The event is published only after Insert returns; if the repository throws, nothing
            // is published.
            _eventPublisher.EntityInserted(emailAccount);
        }

        /// <summary>
        /// Updates an e-mail account
        /// </summary>
        public virtual void UpdateEmailAccount(EmailAccount emailAccount)
        {
            if (emailAccount == null)
                throw new ArgumentNullException("emailAccount");

            // Unlike insert, no trimming happens here; the entity is saved as the caller left it.
            _emailAccountRepository.Update(emailAccount);
            _eventPublisher.EntityUpdated(emailAccount);
        }

        /// <summary>
        /// Deletes an e-mail account; the last one can't be deleted
        /// </summary>
        public virtual void DeleteEmailAccount(EmailAccount emailAccount)
        {
            if (emailAccount == null)
                throw new ArgumentNullException("emailAccount");

            // The count comes from loading every account. With exactly one row the delete is
            // refused with an AppException before the repository is called, so a refused delete
            // changes nothing and publishes nothing.
            if (GetAllEmailAccounts().Count == 1)
                throw new AppException("You cannot delete this email account. At least one account is required.");

            _emailAccountRepository.Delete(emailAccount);
            _eventPublisher.EntityDeleted(emailAccount);
        }

        /// <summary>
        /// Gets an e-mail account
        /// </summary>
        public virtual EmailAccount GetEmailAccountById(int emailAccountId)
        {
            // Id 0 is treated as no account and answered with null without a repository call.
            if (emailAccountId == 0)
                return null;

            return _emailAccountRepository.GetById(emailAccountId);
        }

        /// <summary>
        /// Gets all e-mail accounts
        /// </summary>
        public virtual IList<EmailAccount> GetAllEmailAccounts()
        {
            // Ordering by Id gives a stable order, so a caller taking the first entry gets the row
            // with the lowest Id.
            return _emailAccountRepository.Table.OrderBy(ea => ea.Id).ToList();
        }

        #endregion
    }
}
