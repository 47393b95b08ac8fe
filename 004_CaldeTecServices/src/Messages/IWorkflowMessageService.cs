/*
 * Declares the notification sends for user, company, transport request, transport order, credit
 * and invoice events. Each method takes the entity the message concerns and a languageId. Most
 * return an int. The two not-enough-credits methods, SendCreditsPurchasedMail and
 * SendTransportRequestCancelMail return void. The rejection methods take an optional rejectMessage
 * that defaults to null.
 */
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.Users;
using System.Collections.Generic;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// Workflow mesaj interface
    /// </summary>
    public partial interface IWorkflowMessageService
    {
        /// <summary>
        /// User
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="rawPassword">rawPassword</param>
        /// <param name="languageId">languageId</param>
        int SendUserWelcomeMessage(User user, string rawPassword, int languageId);

        /// <summary>
        /// User
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="languageId">languageId</param>
        int SendUserEmailActivationMessage(User user, int languageId);

        /// <summary>
        /// User
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="languageId">languageId</param>
        int SendUserEmailValidationMessage(User user, int languageId);

        /// <summary>
        /// User
        /// </summary>
        /// <param name="user">User</param>
        /// <param name="languageId">languageId</param>
        int SendUserPasswordRecoveryMessage(User user, int languageId);

        /// <summary>
        /// Takes the message recipient entry, not a User, as the subject of the reminder.
        /// </summary>
        int SendUserMessageReminder(UserMessageRecipient userMessageRecipient, int languageId);

        /// <summary>
        /// Takes both the sending and the receiving user plus the free-text message.
        /// </summary>
        int SendUserFeedBackMessage(User sender, User receiver, string message, int languageId);

        int SendCompanyWelcomeMessage(User user, string rawPassword, int languageId);

        /// <summary>
        /// Takes no entity, only a subscription token and a raw email address. isNew has no
        /// default, so every caller must choose it.
        /// </summary>
        int SendCompanyInviteMessage(string subscriptionToken, bool isNew, string emailAddress, int languageId);

        int SendCompanyUploadApprovedMessage(CompanyTransportationLicense companyTransportationLicense, int languageId);

        /// <summary>
        /// rejectMessage is optional and defaults to null. Callers that have a reason must pass it
        /// explicitly.
        /// </summary>
        int SendCompanyUploadRejectedMessage(CompanyTransportationLicense companyTransportationLicense, int languageId, string rejectMessage = null);

        int SendCompanyApprovedMessage(Company company, int languageId);

        int SendCompanyRejectedMessage(Company company, int languageId, string rejectMessage = null);

        int SendCompanyNewRegistrationMessage(Company company, int languageId);

        int SendBiddingDeniedMail(TransportRequestBidding transportRequestBidding, int languageId);

        /// <summary>
        /// Needs both the watch list and the transport request that matched it.
        /// </summary>
        int SendTransportRequestMatchesWatchListMail(TransportRequestWatchList watchList, TransportRequest transportRequest, int languageId);

        void SendNotEnoughCreditsMailForTransportOrder(TransportOrder transportOrder, int languageId);

        /// <summary>
        /// Takes only languageId. Unlike the transport-order variant, no entity is passed.
        /// </summary>
        void SendNotEnoughCreditsMailForTransportRequest(int languageId);

        void SendCreditsPurchasedMail(AccountingInvoice accountingInvoice, int languageId);

        int SendTransportOrderAttachmentApprovedMessage(TransportOrderAttachment transportOrderAttachment, int languageId);

        int SendTransportOrderAttachmentRejectedMessage(TransportOrderAttachment transportOrderAttachment, int languageId, string rejectMessage = null);

        /// <summary>
        /// Returns void. SendTransportRequestCancelledMail below takes the same arguments but
        /// returns an int, so check which one a caller needs.
        /// </summary>
        void SendTransportRequestCancelMail(TransportRequest transportRequest, int languageId);

        int SendNewTransportRequestMail(TransportRequest transportRequest, int languageId);

        int SendNewTransportOrderMail(TransportOrder transportOrder, int languageId);

        int SendTransportRequestCancelledMail(TransportRequest transportRequest, int languageId);

        int SendTransportOrderCancelledMail(TransportOrder transportOrder, int languageId);

        /// <summary>
        /// Sends any template, chosen by id, to an arbitrary address. The caller supplies the token
        /// list instead of having it built from an entity.
        /// </summary>
        int SendTestEmail(int messageTemplateId, string sendToEmail, List<Token> tokens, int languageId);

    }
}
