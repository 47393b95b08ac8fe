using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Stores;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.Users;
using System.Collections.Generic;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// E-Posta sisteminde kullanılan tokenların tutulması, şablonlarda kullanılmak üzere
    /// replace işlemi öncesinde custom datalarının burada girilmesi gerekmektedir
    /// </summary>
    public partial interface IMessageTokenProvider
    {
        /// <summary>
        /// Mağaza sınıfında kullanılan tokenlar
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        /// <param name="store">Store</param>
        /// <param name="emailAccount">Email account</param>
        void AddStoreTokens(IList<Token> tokens, Store store, EmailAccount emailAccount);

        /// <summary>
        /// FeedBack sınıfında kullanılan tokenlar
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        /// <param name="user">User</param>
        /// <param name="message">Message</param>
        void AddFeedBackTokens(IList<Token> tokens, User user, string message);

        /// <summary>
        /// Kullanıcı sınıfında kullanılan tokenlar
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        /// <param name="user">User</param>
        /// <param name="rawPassword">rawPassword</param>
        void AddUserTokens(IList<Token> tokens, User user, string rawPassword = default);

        /// <summary>
        /// Sistem tokenları
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        void AddSystemTokens(IList<Token> tokens);

        /// <summary>
        /// Firma sınıfında kullanılan tokenlar
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        /// <param name="companySubscriptionToken">companySubscriptionToken</param>
        /// <param name="subscriptionSentTo">subscriptionSentTo</param>
        void AddCompanyInviteTokens(IList<Token> tokens, string companySubscriptionToken, string subscriptionSentTo);

        /// <summary>
        /// Firma teklif sınıfında kullanılan tokenlar
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        /// <param name="transportRequestBidding">transportRequestBidding</param>
        void AddTransportRequestBiddingTokens(IList<Token> tokens, TransportRequestBidding transportRequestBidding);

        /// <summary>
        /// Transfer talebi sınıfında kullanılan tokenlar
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        /// <param name="transportRequest">transportRequest</param>
        /// <param name="hideCompanyName">hideCompanyName</param>
        void AddTransportRequestTokens(IList<Token> tokens, TransportRequest transportRequest, bool? hideCompanyName = default);

        /// <summary>
        /// Transfer izlemesi sınıfında kullanılan tokenlar
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        /// <param name="transportRequestWatchList">transportRequestWatchList</param>
        void AddTransportRequestWatchListTokens(IList<Token> tokens, TransportRequestWatchList transportRequestWatchList);

        /// <summary>
        /// Transfer siparişi sınıfında kullanılan tokenlar
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        /// <param name="transportOrder">transportOrder</param>
        void AddTransportOrderTokens(IList<Token> tokens, TransportOrder transportOrder);

        /// <summary>
        /// Muhasebe faturası ile ilgili tokenlar
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        /// <param name="accountingInvoice">accountingInvoice</param>
        void AddAccountingInvoiceTokens(IList<Token> tokens, AccountingInvoice accountingInvoice);

        /// <summary>
        /// TransportationLicense ile ilgili tokenlar
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        /// <param name="transportationLicense">transportationLicense</param>
        void AddTransportationLicenseTokens(IList<Token> tokens, TransportationLicense transportationLicense, string rejectMessage  = default);

        /// <summary>
        /// Firma ile ilgili tokenlar
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        /// <param name="company">company</param>
        /// <param name="rejectMessage">rejectMessage</param>
        void AddCompanyTokens(IList<Token> tokens, Company company, string rejectMessage = null);

        /// <summary>
        /// Transfer Siparişi dökümanı ile ilgili tokenlar
        /// </summary>
        /// <param name="tokens">Tokens list</param>
        /// <param name="transportOrderAttachment">transportOrderAttachment</param>
        /// <param name="rejectMessage">rejectMessage</param>
        void AddTransportOrderAttachmentTokens(IList<Token> tokens, TransportOrderAttachment transportOrderAttachment, string rejectMessage = null);

        /// <summary>
        /// Sisteme atanmış tokenları getirir
        /// </summary>
        string[] GetListOfAllowedTokens();
    }
}
