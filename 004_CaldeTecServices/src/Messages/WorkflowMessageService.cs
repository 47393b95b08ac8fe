/*
 * Builds notification emails from named message templates and either queues them or, for password
 * recovery, sends them at once. Every public sender follows the same path: check its arguments,
 * resolve a published language, load the active template by name, and pick a sending account
 * through a three-step fallback. It then fills a fresh token list from the message token provider,
 * publishes that list, and hands it to SendNotification. SendNotification wraps the body in the
 * configured header and footer, replaces tokens in subject and body, and inserts a high-priority
 * QueuedEmail whose Id becomes the return value. Int-returning senders return 0 when the template
 * is missing or inactive, while the accounting senders and the request-cancel sender throw
 * instead.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Stores;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Events;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Users;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// Workflow message service
    /// </summary>
    public class WorkflowMessageService : IWorkflowMessageService
    {
        #region Fields

        /// <summary>
        /// Source of templates: workflow senders look them up by name through
        /// GetActiveMessageTemplate, and SendTestEmail loads them by id.
        /// </summary>
        private readonly IMessageTemplateService _messageTemplateService;
        /// <summary>
        /// Receives every notification built by SendNotification; the password recovery path never
        /// touches it.
        /// </summary>
        private readonly IQueuedEmailService _queuedEmailService;
        /// <summary>
        /// Substitutes token values into the subject and the header-wrapped body just before an
        /// email is built.
        /// </summary>
        private readonly ITokenizer _tokenizer;
        private readonly IEmailAccountService _emailAccountService;
        private readonly IMessageTokenProvider _messageTokenProvider;
        private readonly IWorkContext _workContext;
        private readonly IStoreContext _storeContext;
        private readonly IEventPublisher _eventPublisher;
        private readonly ILanguageService _languageService;
        /// <summary>
        /// Used only by SendDirectlyResetPasswordMessage, which delivers mail at once instead of
        /// writing a queue record.
        /// </summary>
        private readonly IEmailSender _emailSender;

        /// <summary>
        /// Supplies DefaultEmailAccountId, the second choice when a template's own account id
        /// resolves to nothing.
        /// </summary>
        private readonly EmailAccountSettings _emailAccountSettings;
        /// <summary>
        /// Holds AdministrationMailAddresses, the To value for administrator notices, and the
        /// SendNewCompanyRegistrationMessages switch that can turn off registration notices
        /// completely.
        /// </summary>
        private readonly CommonSettings _commonSettings;
        /// <summary>
        /// MessageHeader and MessageFooter wrap every body; a null, empty or whitespace-only value
        /// is skipped rather than added.
        /// </summary>
        private readonly MessageTemplatesSettings _messageTemplatesSettings;
        #endregion

        #region Ctor

        /// <summary>
        /// Stores each dependency as given without checking it, so a null dependency shows up only
        /// when a method first uses it.
        /// </summary>
        public WorkflowMessageService(IMessageTemplateService messageTemplateService,
            IQueuedEmailService queuedEmailService, ITokenizer tokenizer, IEmailAccountService emailAccountService,
            IMessageTokenProvider messageTokenProvider, IWorkContext workContext, IStoreContext storeContext,
            IEventPublisher eventPublisher, ILanguageService languageService,
            EmailAccountSettings emailAccountSettings, CommonSettings commonSettings, MessageTemplatesSettings messageTemplatesSettings, IEmailSender emailSender)
        {
            this._messageTemplateService = messageTemplateService;
            this._queuedEmailService = queuedEmailService;

            this._tokenizer = tokenizer;
            this._emailAccountService = emailAccountService;
            this._messageTokenProvider = messageTokenProvider;
            this._workContext = workContext;
            this._storeContext = storeContext;
            this._eventPublisher = eventPublisher;
            this._languageService = languageService;
            this._emailAccountSettings = emailAccountSettings;
            this._commonSettings = commonSettings;
            this._messageTemplatesSettings = messageTemplatesSettings;
            this._emailSender = emailSender;
        }

        #endregion

        #region Utilites

        /// <summary>
        /// Get EmailAccount of MessageTemplate
        /// </summary>
        /// <param name="messageTemplate"></param>
        /// <returns></returns>
        protected virtual EmailAccount GetEmailAccountOfMessageTemplate(MessageTemplate messageTemplate)
        {
            // The template's own account is tried first; an id that matches no account yields null
            // and moves on to the next fallback.
            var emailAccount = _emailAccountService.GetEmailAccountById(messageTemplate.EmailAccountId);
            // Second choice is the configured default account, looked up only after the template's
            // account is missing.
            if (emailAccount == null)
                emailAccount = _emailAccountService.GetEmailAccountById(_emailAccountSettings.DefaultEmailAccountId);
            if (emailAccount == null)
                emailAccount = _emailAccountService.GetAllEmailAccounts().FirstOrDefault();
            return emailAccount;
        }

        /// <summary>
        /// Get EmailAccount of MessageTemplate
        /// </summary>
        /// <param name="messageTemplate"></param>
        /// <param name="languageId"></param>
        /// <returns></returns>
        protected virtual EmailAccount GetEmailAccountOfMessageTemplate(MessageTemplate messageTemplate, int languageId)
        {
            // Resolves the account through the same three steps as the single-argument overload:
            // template account, then configured default, then the first account listed;
            // SendTestEmail calls this one.
            int emailAccountId = messageTemplate.EmailAccountId;
            var emailAccount = _emailAccountService.GetEmailAccountById(emailAccountId);
            if (emailAccount == null)
                emailAccount = _emailAccountService.GetEmailAccountById(_emailAccountSettings.DefaultEmailAccountId);
            if (emailAccount == null)
                emailAccount = _emailAccountService.GetAllEmailAccounts().FirstOrDefault();
            return emailAccount;
        }

        /// <summary>
        /// Send notification
        /// </summary>
        /// <param name="messageTemplate">Message template</param>
        /// <param name="emailAccount">Email account</param>
        /// <param name="languageId">Language identifier</param>
        /// <param name="tokens">Tokens</param>
        /// <param name="toEmailAddress">Recipient email address</param>
        /// <param name="toName">Recipient name</param>
        /// <param name="attachmentFilePath">Attachment file path</param>
        /// <param name="attachmentFileName">Attachment file name</param>
        /// <param name="replyToEmailAddress">"Reply to" email</param>
        /// <param name="replyToName">"Reply to" name</param>
        /// <param name="ccEmailAddress">CC</param>
        /// <returns>Queued email identifier</returns>
        protected virtual int SendNotification(MessageTemplate messageTemplate,
            EmailAccount emailAccount, int languageId, IEnumerable<Token> tokens,
            string toEmailAddress, string toName,
            string attachmentFilePath = null, string attachmentFileName = null,
            string replyToEmailAddress = null, string replyToName = null, string ccEmailAddress = null)
        {
            // Subject and body come straight from the template; only the body is wrapped in header
            // and footer, so the subject never carries either.
            string subject = messageTemplate.Subject;
            var body = messageTemplate.Body;

            // Header goes in front of the body. For example, header "<p>Hi</p>" and body "X" give
            // "<p>Hi</p>X", and a footer is then added after the X.
            if (!string.IsNullOrWhiteSpace(_messageTemplatesSettings.MessageHeader))
            {
                body = _messageTemplatesSettings.MessageHeader + body;
            }
            if (!string.IsNullOrWhiteSpace(_messageTemplatesSettings.MessageFooter))
            {
                body = body + _messageTemplatesSettings.MessageFooter;
            }

            //Replace subject and body tokens
            var subjectReplaced = _tokenizer.Replace(subject, tokens, false);
            // Wrapping happens before replacement, so tokens written inside the header or footer
            // are replaced as well; the body is passed with true and the subject with false for
            // the tokenizer's third argument.
            var bodyReplaced = _tokenizer.Replace(body, tokens, true);


            // The sender's address and display name come from the resolved account, and Bcc comes
            // from the template. Priority is always High and CreatedOn uses local time; optional
            // arguments not supplied reach the record as null.
            var email = new QueuedEmail
            {
                Priority = QueuedEmailPriority.High,
                From = emailAccount.Email,
                FromName = emailAccount.DisplayName,
                To = toEmailAddress,
                ToName = toName,
                ReplyTo = replyToEmailAddress,
                ReplyToName = replyToName,
                CC = ccEmailAddress,
                Bcc = messageTemplate.BccEmailAddresses,
                Subject = subjectReplaced,
                Body = bodyReplaced,
                CreatedOn = DateTime.Now,
                EmailAccountId = emailAccount.Id
            };

            // The Id is read only after the insert, so the returned value is whatever identifier
            // InsertQueuedEmail left on the entity.
            _queuedEmailService.InsertQueuedEmail(email);
            return email.Id;
        }

        /// <summary>
        /// Get active message template
        /// </summary>
        /// <param name="messageTemplateName">Message template name</param>
        /// <returns>Message template</returns>
        protected virtual MessageTemplate GetActiveMessageTemplate(string messageTemplateName)
        {
            // A name with no matching template gives null, which each caller turns into either a 0
            // return or an exception.
            var messageTemplate = _messageTemplateService.GetMessageTemplateByName(messageTemplateName);
            if (messageTemplate == null)
                return null;
            // An inactive template is treated exactly like a missing one, which lets an
            // administrator switch a message off without deleting its template.
            if (!messageTemplate.IsActive)
                return null;

            return messageTemplate;
        }

        /// <summary>
        /// Returns the given id when that language exists and is published, otherwise the id of the
        /// first language from GetAllLanguages(false). For example, if id 5 is unpublished and that
        /// list starts with id 1, the result is 1; it throws only when no language comes back at
        /// all.
        /// </summary>
        protected virtual int EnsureLanguageIsActive(int languageId)
        {
            var language = _languageService.GetLanguageById(languageId);
            if (language == null || !language.Published)
            {
                // Fallback taken when the requested id matches nothing or the language is not
                // published.
                language = _languageService.GetAllLanguages(false).FirstOrDefault();
            }

            if (language == null || !language.Published)
            {
                language = _languageService.GetAllLanguages(false).FirstOrDefault();
            }

            // Reached only when neither the lookup nor the list produced a language; every sender
            // calls this before loading its template, so the failure surfaces there.
            if (language == null)
                throw new Exception("No active language could be loaded");
            return language.Id;
        }
        #endregion

        #region Methods

        #region Users

        /// <summary>
        /// Sends 'New user' message to a user
        /// </summary>
        /// <param name="user">User instance</param>
        /// <param name="rawPassword"></param>
        /// <param name="languageId">Message language identifier</param>
        /// <returns>Queued email identifier</returns>
        public virtual int SendUserWelcomeMessage(User user, string rawPassword, int languageId)
        {
            // Checked before any lookup, so a null user fails fast without touching templates,
            // languages or accounts.
            if (user == null)
                throw new ArgumentNullException(nameof(user));

            // Current store taken from the store context; only the store tokens use it.
            var store = this._storeContext.CurrentStore;
            // Language is resolved before the template, so an unknown language id does not stop
            // the send while at least one language exists.
            languageId = EnsureLanguageIsActive(languageId);

            // A 0 return tells the caller nothing was queued because this template is missing or
            // inactive.
            var messageTemplate = GetActiveMessageTemplate("User.WelcomeMessage");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            // Store tokens are added first and user tokens second, with the raw password passed so
            // the welcome text can include it.
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            _messageTokenProvider.AddUserTokens(tokens, user, rawPassword);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            // Mail goes to the user's own address, with the full name from GetFullName as display
            // name.
            var toEmail = user.Email;
            var toName = user.GetFullName();


            // Returns the identifier of the queued email created by SendNotification.
            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, toName);
        }

        /// <summary>
        /// Sends 'Email validation' message to a user
        /// </summary>
        /// <param name="user">User instance</param>
        /// <param name="languageId">Message language identifier</param>
        /// <returns>Queued email identifier</returns>
        public virtual int SendUserEmailValidationMessage(User user, int languageId)
        {
            if (user == null)
                throw new ArgumentNullException(nameof(user));

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            // Same flow as the welcome message but with this template, and user tokens are added
            // without a raw password.
            var messageTemplate = GetActiveMessageTemplate("User.EmailValidationMessage");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            // Only the user itself is passed; no password is supplied for the validation text.
            _messageTokenProvider.AddUserTokens(tokens, user);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail = user.Email;
            var toName = user.GetFullName();

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, toName);
        }

        /// <summary>
        /// Sends 'Email re-validation' message to a user
        /// </summary>
        /// <param name="user">User instance</param>
        /// <param name="languageId">Message language identifier</param>
        /// <returns>Queued email identifier</returns>
        public virtual int SendUserEmailActivationMessage(User user, int languageId)
        {
            if (user == null)
                throw new ArgumentNullException(nameof(user));

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            // Uses the activation template; the token set and recipient are the same as for email
            // validation.
            var messageTemplate = GetActiveMessageTemplate("User.EmailActivationMessage");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            // User tokens without a password, matching the validation message.
            _messageTokenProvider.AddUserTokens(tokens, user);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail = user.Email;
            var toName = user.GetFullName();

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, toName);
        }

        /// <summary>
        /// Sends a password recovery message to a user
        /// </summary>
        /// <param name="user">User instance</param>
        /// <param name="languageId">Message language identifier</param>
        /// <returns>Queued email identifier</returns>
        public virtual int SendUserPasswordRecoveryMessage(User user, int languageId)
        {
            // Argument check and setup match the other user senders; only the final delivery step
            // differs.
            if (user == null)
                throw new ArgumentNullException("user");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            // Returns 0 when the password recovery template is missing or inactive, just as the
            // queued senders do.
            var messageTemplate = GetActiveMessageTemplate("User.PasswordRecovery");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            _messageTokenProvider.AddUserTokens(tokens, user);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail = user.Email;
            var toName = user.GetFullName();

            // Delivers at once through the email sender instead of the queue, so the value is 1 or
            // 0 from SendDirectlyResetPasswordMessage, not a queued email id.
            return SendDirectlyResetPasswordMessage(messageTemplate, emailAccount, languageId, tokens, toEmail, toName);
        }
        /// <summary>
        /// Builds subject and body exactly as SendNotification does: header, footer, then token
        /// replacement. It then calls the email sender directly, so no QueuedEmail row exists and
        /// any exception raised during building or sending is caught and reported only as 0.
        /// </summary>
        private int SendDirectlyResetPasswordMessage(MessageTemplate messageTemplate, EmailAccount emailAccount, int languageId, List<Token> tokens,
            string toEmail, string toName)
        {
            // Starts as 1 and changes only in the catch block, so the result is 1 exactly when
            // every step finished without an exception.
            int state = 1;
            try
            {
                string subject = messageTemplate.Subject;
                var body = messageTemplate.Body;

                if (!string.IsNullOrWhiteSpace(_messageTemplatesSettings.MessageHeader))
                {
                    body = _messageTemplatesSettings.MessageHeader + body;
                }
                if (!string.IsNullOrWhiteSpace(_messageTemplatesSettings.MessageFooter))
                {
                    body = body + _messageTemplatesSettings.MessageFooter;
                }

                //Replace subject and body tokens
                string subjectReplaced = _tokenizer.Replace(subject, tokens, false);
                string bodyReplaced = _tokenizer.Replace(body, tokens, true);

                // The account's address and display name are passed as the from values and the
                // recipient follows; the remaining four arguments are passed as null.
                _emailSender.SendEmail(emailAccount, subjectReplaced, bodyReplaced,
                    emailAccount.Email, emailAccount.DisplayName,
                    toEmail, toName,
                    null, null,
                    null, null);
            }
            catch
            {
                // Any exception, from the tokenizer or the sender, lands here; its details are
                // dropped and only the 0 state remains.
                state = 0;
            }

            return state;
        }
        /// <summary>
        /// Sends 'New PM' message to a user
        /// </summary>
        /// <param name="userMessageRecipient">User message recipient</param>
        /// <param name="languageId">Message language identifier</param>
        /// <returns>Queued email identifier</returns>
        public virtual int SendUserMessageReminder(UserMessageRecipient userMessageRecipient, int languageId)
        {
            // Only the recipient object is checked; its ReceiverUser is used later without a null
            // check of its own.
            if (userMessageRecipient == null)
                throw new ArgumentNullException("userMessageRecipient");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("User.NewPM");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            // Only store tokens are added, so the template can refer to nothing about the message
            // or its sender.
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            // The addressee is the receiving user of the recipient record, with that user's full
            // name as display name.
            var toEmail = userMessageRecipient.ReceiverUser.Email;
            var toName = userMessageRecipient.ReceiverUser.GetFullName();

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, toName);
        }

        /// <summary>
        /// Sends 'Feedback' message to a user
        /// </summary>
        /// <param name="sender">User message sender</param>
        /// <param name="receiver">User message receiver</param>
        /// <param name="message">Feedback message text</param>
        /// <param name="languageId">Message language identifier</param>
        /// <returns>Queued email identifier</returns>
        public virtual int SendUserFeedBackMessage(User sender, User receiver, string message, int languageId)
        {
            // Both users are required because the sender supplies tokens and the receiver supplies
            // the address.
            if (sender == null)
                throw new ArgumentNullException("sender");
            if (receiver == null)
                throw new ArgumentNullException("receiver");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("User.FeedBackMessage");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            // Feedback tokens are built from the sender and the free text, while the mail itself
            // goes to the receiver.
            _messageTokenProvider.AddFeedBackTokens(tokens, sender, message);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail = receiver.Email;
            var toName = receiver.GetFullName();

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, toName);
        }

        #endregion

        #region Companies

        /// <summary>
        /// Sends 'Company Welcome' message to a user
        /// </summary>
        /// <param name="user">User instance</param>
        /// <param name="rawPassword">raw password of the user</param>
        /// <param name="languageId">Message language identifier</param>
        /// <returns>Queued email identifier</returns>
        public virtual int SendCompanyWelcomeMessage(User user, string rawPassword, int languageId)
        {
            // Same flow as the user welcome message, including the raw password in the tokens, but
            // it loads the company welcome template.
            if (user == null)
                throw new ArgumentNullException("user");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("Company.WelcomeMessage");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            // Passing rawPassword lets the company welcome template show the initial password.
            _messageTokenProvider.AddUserTokens(tokens, user, rawPassword);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail = user.Email;
            var toName = user.GetFullName();

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, toName);
        }

        /// <summary>
        /// Sends 'Company Invite' message to an email address
        /// </summary>
        /// <param name="subscriptionToken">Invitation token</param>
        /// <param name="isNew">Whether the invited person is not yet registered</param>
        /// <param name="emailAddress">Email address of the recipient</param>
        /// <param name="languageId">Message language identifier</param>
        /// <returns>Queued email identifier</returns>
        public virtual int SendCompanyInviteMessage(string subscriptionToken, bool isNew, string emailAddress, int languageId)
        {
            // A current user must exist even though nothing below reads it; a blank or whitespace
            // token or address is rejected with ArgumentNullException.
            if (_workContext.CurrentUser == null)
                throw new ArgumentNullException("CurrentUser");
            if (string.IsNullOrWhiteSpace(subscriptionToken))
                throw new ArgumentNullException("subscriptionToken");
            if (string.IsNullOrWhiteSpace(emailAddress))
                throw new ArgumentNullException("emailAddress");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            // Invitees who are not yet registered get the New template and existing users get the
            // Existing one; each template can be disabled on its own.
            var messageTemplate = GetActiveMessageTemplate(isNew ? "Company.Invite.New" : "Company.Invite.Existing");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            // Invite tokens carry the subscription token and the invited address; no
            // MessageTokensAdded event is published in this method.
            _messageTokenProvider.AddCompanyInviteTokens(tokens, subscriptionToken, emailAddress);

            // The recipient is the raw address with no display name, because an invitee may have
            // no account yet.
            return SendNotification(messageTemplate, emailAccount, languageId, tokens, emailAddress, null);
        }

        /// <summary>
        /// Notifies a company's administrators that an uploaded transportation license was
        /// approved; returns the queued id, or 0 without a template.
        /// </summary>
        public int SendCompanyUploadApprovedMessage(CompanyTransportationLicense companyTransportationLicense, int languageId)
        {
            if (companyTransportationLicense == null)
                throw new ArgumentNullException("companyTransportationLicense");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("Company.Upload.Approved");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            // Tokens describe the user who uploaded the license, although the mail goes to the
            // company's administrators.
            _messageTokenProvider.AddUserTokens(tokens, companyTransportationLicense.UploadedByUser);
            // A null reject message is passed because an approval carries no reason.
            _messageTokenProvider.AddTransportationLicenseTokens(tokens, companyTransportationLicense.TransportationLicense, null);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail = "";

            // Recipients are company users who are not deleted, are active and pass
            // IsCompanyAdministrator; with two such users, To holds their two addresses separated
            // by one semicolon.
            var emails = companyTransportationLicense
                    .Company
                    .CompanyUsers
                    .Where(x => !x.IsDeleted && x.IsActive && x.IsCompanyAdministrator())
                    .Select(x => x.Email);

            // With no qualifying administrator, toEmail stays empty and an email with an empty To
            // is still queued.
            if (emails.Count() > 0)
                toEmail = string.Join(";", emails);

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, null);
        }

        /// <summary>
        /// Same recipients and tokens as the approval message, plus an optional reason; a null
        /// rejectMessage is forwarded unchanged.
        /// </summary>
        public int SendCompanyUploadRejectedMessage(CompanyTransportationLicense companyTransportationLicense, int languageId, string rejectMessage = null)
        {
            if (companyTransportationLicense == null)
                throw new ArgumentNullException("companyTransportationLicense");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("Company.Upload.Rejected");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            _messageTokenProvider.AddUserTokens(tokens, companyTransportationLicense.UploadedByUser);
            // The rejection reason travels with the license tokens so the template can print it.
            _messageTokenProvider.AddTransportationLicenseTokens(tokens, companyTransportationLicense.TransportationLicense, rejectMessage);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail = "";

            var emails = companyTransportationLicense
                    .Company
                    .CompanyUsers
                    .Where(x => !x.IsDeleted && x.IsActive && x.IsCompanyAdministrator())
                    .Select(x => x.Email);

            if (emails.Count() > 0)
                toEmail = string.Join(";", emails);

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, null);
        }

        /// <summary>
        /// Tells the administrators of a company that the company was approved.
        /// </summary>
        public int SendCompanyApprovedMessage(Company company, int languageId)
        {
            if (company == null)
                throw new ArgumentNullException("company");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("Company.Approved");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            _messageTokenProvider.AddCompanyTokens(tokens, company);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail = "";

            // Same administrator filter as the license messages: not deleted, active and company
            // administrator.
            var emails = company.CompanyUsers.Where(x => !x.IsDeleted && x.IsActive && x.IsCompanyAdministrator()).Select(x => x.Email);
            // Again an empty To is kept when no administrator qualifies.
            if (emails.Count() > 0)
                toEmail = string.Join(";", emails);

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, null);
        }

        /// <summary>
        /// Rejection counterpart of SendCompanyApprovedMessage; the reason goes into the company
        /// tokens.
        /// </summary>
        public int SendCompanyRejectedMessage(Company company, int languageId, string rejectMessage = null)
        {
            if (company == null)
                throw new ArgumentNullException("company");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("Company.Rejected");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            // rejectMessage is passed to AddCompanyTokens, which the approval path calls without
            // it.
            _messageTokenProvider.AddCompanyTokens(tokens, company, rejectMessage);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail = "";

            var emails = company.CompanyUsers.Where(x => !x.IsDeleted && x.IsActive && x.IsCompanyAdministrator()).Select(x => x.Email);
            if (emails.Count() > 0)
                toEmail = string.Join(";", emails);

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, null);
        }

        /// <summary>
        /// The settings switch is checked before the null argument check, so with the switch off
        /// even a null company simply returns 0.
        /// </summary>
        public int SendCompanyNewRegistrationMessage(Company company, int languageId)
        {
            if (!_commonSettings.SendNewCompanyRegistrationMessages)
                return 0;

            if (company == null)
                throw new ArgumentNullException("company");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("Company.New.Registration");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            _messageTokenProvider.AddCompanyTokens(tokens, company);
            // Tokens for the user who registered the company are added after the company tokens.
            _messageTokenProvider.AddUserTokens(tokens, company.RegisteredByUser);
            // System tokens are added only for this registration notice.
            _messageTokenProvider.AddSystemTokens(tokens);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            // Goes to the configured administrator addresses, taken as one string, with no display
            // name.
            return SendNotification(messageTemplate, emailAccount, languageId, tokens, _commonSettings.AdministrationMailAddresses, null);
        }

        #endregion

        #region TransportRequestBiddings

        /// <summary>
        /// Notifies the bidding user that a bid was denied and copies the user who registered the
        /// bidding company.
        /// </summary>
        public int SendBiddingDeniedMail(TransportRequestBidding transportRequestBidding, int languageId)
        {
            if (transportRequestBidding == null)
                throw new ArgumentNullException("transportRequestBidding");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("TransportRequestBidding.Denied");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            // Bidding tokens describe the denied bid for the template.
            _messageTokenProvider.AddTransportRequestBiddingTokens(tokens, transportRequestBidding);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            // Main recipient is the user who placed the bid.
            var toEmail = transportRequestBidding.BiddingUser.Email;
            var toName = transportRequestBidding.BiddingUser.GetFullName();

            // CC goes to the user who registered the bidding company.
            var ccEmail = transportRequestBidding.BiddingCompany.RegisteredByUser.Email;

            // When the bidder registered the company, the CC is cleared so the same address is not
            // sent the mail twice; the comparison is exact and case-sensitive.
            if (ccEmail == toEmail)
            {
                ccEmail = "";
            }

            // Four positional nulls skip attachment path, attachment name, reply-to address and
            // reply-to name, so ccEmail lands in the CC parameter.
            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, toName, null, null, null, null, ccEmail);
        }

        #endregion

        #region WatchLists

        /// <summary>
        /// Alerts the administrators of the company that owns a watch list when a transport request
        /// matches it.
        /// </summary>
        public int SendTransportRequestMatchesWatchListMail(TransportRequestWatchList watchList, TransportRequest transportRequest, int languageId)
        {
            if (watchList == null)
                throw new ArgumentNullException("watchList");

            if (transportRequest == null)
                throw new ArgumentNullException("transportRequest");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("TransportRequestWatchList.Match");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            _messageTokenProvider.AddTransportRequestWatchListTokens(tokens, watchList);
            // Request tokens follow the watch-list tokens, so both describe the match in one
            // message.
            _messageTokenProvider.AddTransportRequestTokens(tokens, transportRequest);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail = "";

            // Recipients come from the watch list's company, not from the company of the request.
            var emails = watchList.Company.CompanyUsers
                .Where(x => !x.IsDeleted && x.IsActive && x.IsCompanyAdministrator())
                .Select(x => x.Email);

            // Joined with semicolons; an empty To is kept when no administrator qualifies.
            if (emails.Count() > 0)
                toEmail = string.Join(";", emails);

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, null);
        }

        #endregion

        #region Accounting

        /// <summary>
        /// With a null order the generic Any template is used, otherwise the order-specific one; a
        /// missing template throws AppException naming it rather than returning.
        /// </summary>
        public void SendNotEnoughCreditsMailForTransportOrder(TransportOrder transportOrder, int languageId)
        {
            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            // The same null test chooses the template name here and in the error message below, so
            // the two always agree.
            var messageTemplate = GetActiveMessageTemplate(transportOrder == null ? "TransportOrders.NotEnoughCredits.Any" : "TransportOrders.NotEnoughCredits");
            if (messageTemplate == null)
                throw new AppException(string.Format("Message template not found: {0}", transportOrder == null ? "TransportOrders.NotEnoughCredits.Any" : "TransportOrders.NotEnoughCredits"));

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            // Tokens describe the current user, whose credit shortage triggered the mail.
            _messageTokenProvider.AddUserTokens(tokens, _workContext.CurrentUser);

            // Order tokens are added only when an order was given, matching the template chosen
            // above.
            if (transportOrder != null)
                _messageTokenProvider.AddTransportOrderTokens(tokens, transportOrder);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            // The same template and token list produce two separate queued emails, first to the
            // current user and then to the administrators; both returned ids are discarded.
            var toEmail1 = _workContext.CurrentUser.Email;
            var toName1 = _workContext.CurrentUser.GetFullName();

            SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail1, toName1);

            // The second copy goes to the administrator addresses with no display name.
            var toEmail2 = _commonSettings.AdministrationMailAddresses;

            SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail2, null);
        }

        /// <summary>
        /// Request version of the credit warning; it always uses the Any template and throws
        /// AppException when that template is unavailable.
        /// </summary>
        public void SendNotEnoughCreditsMailForTransportRequest(int languageId)
        {
            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("TransportRequests.NotEnoughCredits.Any");
            if (messageTemplate == null)
                throw new AppException("Message template not found: TransportRequests.NotEnoughCredits.Any");

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            _messageTokenProvider.AddUserTokens(tokens, _workContext.CurrentUser);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail1 = _workContext.CurrentUser.Email;
            var toName1 = _workContext.CurrentUser.GetFullName();

            // The user copy is queued first, then the administrator copy, both from the same
            // tokens.
            SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail1, toName1);

            var toEmail2 = _commonSettings.AdministrationMailAddresses;

            SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail2, null);
        }

        /// <summary>
        /// Informs the administrators about a credit purchase and throws AppException when the
        /// template is unavailable.
        /// </summary>
        public void SendCreditsPurchasedMail(AccountingInvoice accountingInvoice, int languageId)
        {
            if (accountingInvoice == null)
                throw new ArgumentNullException("accountingInvoice");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("Accounting.CreditsPurchased");
            if (messageTemplate == null)
                throw new AppException("Message template not found: Accounting.CreditsPurchased");

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            // Invoice tokens describe the purchase; no user tokens are added.
            _messageTokenProvider.AddAccountingInvoiceTokens(tokens, accountingInvoice);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            // Only the administrator addresses receive this mail; the buyer gets no copy here.
            var toEmail2 = _commonSettings.AdministrationMailAddresses;

            SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail2, null);
        }

        #endregion

        #region TransportOrders

        /// <summary>
        /// Notifies the uploader of an order attachment that it was approved, and adds the user who
        /// assigned the vehicle when that is someone else.
        /// </summary>
        public int SendTransportOrderAttachmentApprovedMessage(TransportOrderAttachment transportOrderAttachment, int languageId)
        {
            if (transportOrderAttachment == null)
                throw new ArgumentNullException("transportOrderAttachment");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("TransportOrders.Attachment.Approved");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            _messageTokenProvider.AddUserTokens(tokens, transportOrderAttachment.User);
            _messageTokenProvider.AddTransportOrderAttachmentTokens(tokens, transportOrderAttachment);
            // Order tokens come from the attachment's own transport order, after the user and
            // attachment tokens.
            _messageTokenProvider.AddTransportOrderTokens(tokens, transportOrderAttachment.TransportOrder);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            // The uploader's address is always the first recipient.
            var toEmail = transportOrderAttachment.User.Email;
            // When the uploader's id differs from the vehicle assigner's id, the assigner's
            // address is appended after a semicolon. For example, uploader 7 and assigner 9 give
            // two addresses, while 7 and 7 give only one.
            if (transportOrderAttachment.UserId != transportOrderAttachment.TransportOrderVehicleRoute.TransportOrderVehicle.VehicleAssignedByUserId)
            {
                //cc
                toEmail += string.Format(";{0}", transportOrderAttachment.TransportOrderVehicleRoute.TransportOrderVehicle.VehicleAssignedByUser.Email);
            }


            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, null);
        }

        /// <summary>
        /// Same recipients and tokens as the approval message, with the optional reason passed into
        /// the attachment tokens.
        /// </summary>
        public int SendTransportOrderAttachmentRejectedMessage(TransportOrderAttachment transportOrderAttachment, int languageId, string rejectMessage = null)
        {
            if (transportOrderAttachment == null)
                throw new ArgumentNullException("transportOrderAttachment");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("TransportOrders.Attachment.Rejected");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            _messageTokenProvider.AddUserTokens(tokens, transportOrderAttachment.User);
            // rejectMessage is passed to the attachment tokens, which is the only token difference
            // from the approved path.
            _messageTokenProvider.AddTransportOrderAttachmentTokens(tokens, transportOrderAttachment, rejectMessage);
            _messageTokenProvider.AddTransportOrderTokens(tokens, transportOrderAttachment.TransportOrder);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail = transportOrderAttachment.User.Email;
            // Same rule as the approval path: the assigner is added only when they are not the
            // uploader.
            if (transportOrderAttachment.UserId != transportOrderAttachment.TransportOrderVehicleRoute.TransportOrderVehicle.VehicleAssignedByUserId)
            {
                //cc
                toEmail += string.Format(";{0}", transportOrderAttachment.TransportOrderVehicleRoute.TransportOrderVehicle.VehicleAssignedByUser.Email);
            }

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail, null);
        }

        #endregion

        #region TransportRequests

        /// <summary>
        /// Notifies the request company's administrators and every user with a live bid; a missing
        /// template throws ArgumentNullException instead of returning.
        /// </summary>
        public void SendTransportRequestCancelMail(TransportRequest transportRequest, int languageId)
        {
            if (transportRequest == null)
                throw new ArgumentNullException("transportRequest");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("TransportRequest.Cancel");
            if (messageTemplate == null)
                throw new ArgumentNullException("messageTemplate");

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            _messageTokenProvider.AddTransportRequestTokens(tokens, transportRequest);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            // Administrator addresses are gathered with the usual filter and joined later into one
            // To value.
            var toEmail1 = transportRequest.Company
                .CompanyUsers
                .Where(x => !x.IsDeleted && x.IsActive && x.IsCompanyAdministrator())
                .Select(x => x.Email);

            var toUsers = new List<User>();

            // Only bids whose status is not cancelled count, so bidders who already withdrew are
            // not told.
            var transportRequestBiddings = transportRequest
                .TransportRequestBiddings
                .Where(x => !x.TransportRequestBiddingStatus.IsBiddingCancelled);

            // Bidding users are collected only when at least one live bid exists.
            if (transportRequestBiddings.FirstOrDefault() != null)
            {
                toUsers.AddRange(transportRequestBiddings.Select(x => x.BiddingUser));
            }

            // The administrators get one shared email, with an empty To when none qualify.
            SendNotification(messageTemplate, emailAccount, languageId, tokens, string.Join(";", toEmail1), null);

            if (toUsers.FirstOrDefault() != null)
            {
                // Each bidder gets a separate email with their own name, all built from the same
                // tokens; a user holding several live bids receives one email per bid.
                foreach (var bidUser in toUsers)
                {
                    SendNotification(messageTemplate, emailAccount, languageId, tokens, bidUser.Email, bidUser.GetFullName());
                }
            }
        }
        #endregion

        #region Requests
        /// <summary>
        /// Tells the administrators about a new transport request; returns the queued id, or 0
        /// without a template.
        /// </summary>
        public int SendNewTransportRequestMail(TransportRequest transportRequest, int languageId)
        {
            if (transportRequest == null)
                throw new ArgumentNullException("transportRequest");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("TransportRequest.New");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            // The request tokens are built with false as the third argument.
            _messageTokenProvider.AddTransportRequestTokens(tokens, transportRequest, false);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail1 = _commonSettings.AdministrationMailAddresses;

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail1, null);
        }

        /// <summary>
        /// Order counterpart of the new-request notice, sent to the same administrator addresses.
        /// </summary>
        public int SendNewTransportOrderMail(TransportOrder transportOrder, int languageId)
        {
            if (transportOrder == null)
                throw new ArgumentNullException("transportOrder");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("TransportOrder.New");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            _messageTokenProvider.AddTransportOrderTokens(tokens, transportOrder);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail1 = _commonSettings.AdministrationMailAddresses;

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail1, null);
        }

        /// <summary>
        /// Administrator notice of a cancelled request, separate from
        /// SendTransportRequestCancelMail, which notifies the company and the bidders.
        /// </summary>
        public int SendTransportRequestCancelledMail(TransportRequest transportRequest, int languageId)
        {
            if (transportRequest == null)
                throw new ArgumentNullException("transportRequest");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("TransportRequest.Cancel.Info");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            // Tokens are built with the same false argument used for a new request.
            _messageTokenProvider.AddTransportRequestTokens(tokens, transportRequest, false);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail1 = _commonSettings.AdministrationMailAddresses;

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail1, null);
        }

        /// <summary>
        /// Administrator notice of a cancelled transport order; returns 0 without a template.
        /// </summary>
        public int SendTransportOrderCancelledMail(TransportOrder transportOrder, int languageId)
        {
            if (transportOrder == null)
                throw new ArgumentNullException("transportOrder");

            var store = this._storeContext.CurrentStore;
            languageId = EnsureLanguageIsActive(languageId);

            var messageTemplate = GetActiveMessageTemplate("TransportOrder.Cancel.Info");
            if (messageTemplate == null)
                return 0;

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate);

            //tokens
            var tokens = new List<Token>();
            _messageTokenProvider.AddStoreTokens(tokens, store, emailAccount);
            _messageTokenProvider.AddTransportOrderTokens(tokens, transportOrder);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            var toEmail1 = _commonSettings.AdministrationMailAddresses;

            return SendNotification(messageTemplate, emailAccount, languageId, tokens, toEmail1, null);
        }

        #endregion

        #region Tests
        /// <summary>
        /// Sends test email
        /// </summary>
        /// <param name="messageTemplateId">Message template identifier</param>
        /// <param name="sendToEmail">Recipient email address</param>
        /// <param name="tokens">Tokens</param>
        /// <param name="languageId">Message language identifier</param>
        /// <returns>Queued email identifier</returns>
        public virtual int SendTestEmail(int messageTemplateId, string sendToEmail, List<Token> tokens, int languageId)
        {
            // Loads the template by id instead of by name and skips the IsActive check, so
            // inactive templates can still be test-sent.
            var messageTemplate = _messageTemplateService.GetMessageTemplateById(messageTemplateId);
            // An unknown id throws ArgumentException instead of returning 0.
            if (messageTemplate == null)
                throw new ArgumentException("Template cannot be loaded");

            //email account
            var emailAccount = GetEmailAccountOfMessageTemplate(messageTemplate, languageId);

            //event notification
            _eventPublisher.MessageTokensAdded(messageTemplate, tokens);

            // The caller supplies the tokens, so no provider is used; the test email is queued
            // like any other and its id is returned.
            return SendNotification(messageTemplate, emailAccount, languageId, tokens, sendToEmail, null);
        }

        #endregion

        #endregion
    }
}
