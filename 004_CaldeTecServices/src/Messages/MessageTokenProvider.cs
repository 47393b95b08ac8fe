/*
 * Builds the lists of name/value tokens that message templates are filled from. Each Add...Tokens
 * method takes a list from the caller and appends entries for one kind of entity, so a caller
 * builds up one message's tokens by calling several methods on the same list.
 * GetListOfAllowedTokens returns a fixed set of placeholder names in their %Key% form, while the
 * added tokens carry the bare key. Links are built from the current store's base URL through
 * GetStoreUrl. Only the store, feedback and user methods publish EntityTokensAdded afterwards,
 * which lets event consumers append their own tokens to the same list.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Stores;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Events;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Common;
using CaldeTec.Services.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// Message token provider
    /// </summary>
    public class MessageTokenProvider : IMessageTokenProvider
    {
        #region Fields
        /// <summary>
        /// Used only by the invoice tokens, to format amounts in the invoice's own currency.
        /// </summary>
        private readonly IPriceFormatter _priceFormatter;
        private readonly ICurrencyService _currencyService;
        /// <summary>
        /// Supplies the working language that the attachment type is localized into.
        /// </summary>
        private readonly IWorkContext _workContext;
        /// <summary>
        /// Read through GetStoreUrl whenever a token needs an absolute link.
        /// </summary>
        private readonly IStoreContext _storeContext;
        private readonly IWebHelper _webHelper;
        private readonly IUserService _userService;
        /// <summary>
        /// Masks company names on transport request tokens when hiding is requested or flagged.
        /// </summary>
        private readonly IStringHelper _stringHelper;
        /// <summary>
        /// Turns the attachment type enum into localized text.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        private readonly MessageTemplatesSettings _templatesSettings;
        private readonly CurrencySettings _currencySettings;
        /// <summary>
        /// Publishes EntityTokensAdded from the store, feedback and user methods only.
        /// </summary>
        private readonly IEventPublisher _eventPublisher;
        #endregion

        #region Ctor

        /// <summary>
        /// Every dependency is stored as given, with no null checks, so a missing one fails only
        /// when a method that uses it runs.
        /// </summary>
        public MessageTokenProvider(IPriceFormatter priceFormatter, ICurrencyService currencyService,
            IWorkContext workContext, IStoreContext storeContext, IWebHelper webHelper, IUserService userService,
            IStringHelper stringHelper, ILocalizationService localizationService, MessageTemplatesSettings templatesSettings,
            CurrencySettings currencySettings, IEventPublisher eventPublisher)
        {
            this._priceFormatter = priceFormatter;
            this._currencyService = currencyService;
            this._workContext = workContext;
            this._storeContext = storeContext;
            this._webHelper = webHelper;
            this._userService = userService;
            this._stringHelper = stringHelper;
            this._localizationService = localizationService;
            this._templatesSettings = templatesSettings;
            this._currencySettings = currencySettings;
            this._eventPublisher = eventPublisher;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Returns the current store's plain or secure base URL. Every link built in this class
        /// passes false, so SecureUrl is not reached from the shown methods. When no current store
        /// can be loaded it throws, so any method that builds a link fails instead of producing a
        /// relative link.
        /// </summary>
        protected virtual string GetStoreUrl(bool useSsl = false)
        {
            var store = _storeContext.CurrentStore;
            if (store == null)
                throw new Exception("No store could be loaded");

            if (useSsl == false)
                return store.Url;
            else
                return store.SecureUrl;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets list of allowed (supported) message tokens
        /// </summary>
        /// <returns>List of allowed (supported) message tokens</returns>
        public virtual string[] GetListOfAllowedTokens()
        {
            // Entries are wrapped in percent signs, while Token instances are created with the
            // bare key: Token("Store.Name", ...) corresponds to "%Store.Name%". A token added by a
            // new method shows up here only if its %Key% form is also added to this list.
            var allowedTokens = new List<string>() {

                //Store tokens
                "%Store.Name%",
                "%Store.URL%",
                "%Store.Email%",
                
                //User tokens
                "%User.Email%",
                "%User.FullName%",
                "%User.FirstName%",
                "%User.LastName%",
                "%User.RawPassword%",
                "%User.PasswordRecoveryURL%",
                "%User.AccountActivationURL%",
                "%User.MobilePhone%",

                //Company tokens
                "%Company.Name%",
                "%Company.RejectMessage%",
                "%Company.InviteURL%",
                "%Company.TaxNumber%",
                "%Company.Phone%",

                //Date tokens
                "%System.Date%",
                "%System.Now%",
                
                //TransportRequestBidding tokens
                "%TransportRequestBidding.TransportRequestNumber%",
                "%TransportRequestBidding.BiddingCompany%",
                "%TransportRequestBidding.BiddingUser%",
                "%TransportRequestBidding.BiddingDate%",

                //TransportRequest tokens
                "%TransportRequest.TransportRequestNumber%",
                "%TransportRequest.OwnerCompany%",
                "%TransportRequest.TransportVehicleType%",
                "%TransportRequest.TransportVehicleBoxType%",
                "%TransportRequest.Description%",
                "%TransportRequest.TransportRequestCreateDate%",
                "%TransportRequest.TransportRequestExpireDate%",
                "%TransportRequest.DetailURL%",

                //TransportRequestWatchList tokens
                "%TransportRequestWatchList.LoadingCountry%",
                "%TransportRequestWatchList.LoadingCity%",
                "%TransportRequestWatchList.LoadingTown%",

                //TransportOrder tokens
                "%TransportOrder.TransportRequestNumber%",
                "%TransportOrder.CarrierCompany%",
                "%TransportOrder.ContractorCompany%",
                "%TransportOrder.ContractorNote%",
                "%TransportOrder.TransportOrderNumber%",
                "%TransportOrder.TransportOrderDate%",
                "%TransportOrder.TransportOrderOpenedByUser%",
                "%TransportOrder.Description%",
             
                //AccountingInvoice tokens
                "%AccountingInvoice.VendorCompany%",
                "%AccountingInvoice.MembershipPackageName%",
                "%AccountingInvoice.CreditsCount%",
                "%AccountingInvoice.Price%",
                "%AccountingInvoice.InvoiceAmount%",
                "%AccountingInvoice.InvoiceDate%",
                "%AccountingInvoice.InvoicePaymentDueDate%",
                "%AccountingInvoice.User%",

                //TransportationLicense tokens
                "%TransportationLicense.Info%",
                "%TransportationLicense.RejectMessage%",

                //TransportOrderAttachments tokens
                "%TransportOrder.Attachments.Type%",
                "%TransportOrder.Attachments.RejectMessage%"
            };
            // A new array is built on every call, so callers can change the returned array without
            // affecting later calls.
            return allowedTokens.ToArray();
        }

        /// <summary>
        /// Add store tokens
        /// </summary>
        /// <param name="tokens">List of already added tokens</param>
        /// <param name="store">Store</param>
        /// <param name="emailAccount">Email account</param>
        public virtual void AddStoreTokens(IList<Token> tokens, Store store, EmailAccount emailAccount)
        {
            // emailAccount supplies the Store.Email value and is the only argument checked here.
            if (emailAccount == null)
                throw new ArgumentNullException("emailAccount");

            tokens.Add(new Token("Store.Name", store.Name));
            // The store URL is flagged never-HTML-encoded, so the link text is inserted unchanged.
            tokens.Add(new Token("Store.URL", store.Url, true));
            tokens.Add(new Token("Store.Email", emailAccount.Email));
            
            // Raised after the three store tokens are added, so subscribers receive a list that
            // already holds them and can append more.
            _eventPublisher.EntityTokensAdded(store, tokens);
        }

        /// <summary>
        /// Adds the sender's full name and the free-text message, then publishes the user-tokens
        /// event. The message is a normal token, not flagged never-HTML-encoded.
        /// </summary>
        public virtual void AddFeedBackTokens(IList<Token> tokens, User user, string message)
        {
            tokens.Add(new Token("User.FullName", user.GetFullName()));
            tokens.Add(new Token("User.Message", message));
            _eventPublisher.EntityTokensAdded(user, tokens);
        }

        /// <summary>
        /// Add user tokens
        /// </summary>
        /// <param name="tokens">List of already added tokens</param>
        /// <param name="user">User</param>
        /// <param name="rawPassword">Date token value</param>
        public virtual void AddUserTokens(IList<Token> tokens, User user, string rawPassword = null)
        {
            // Every token below reads from the user, so a null user is rejected up front.
            if (user == null)
                throw new ArgumentNullException("user");

            tokens.Add(new Token("User.Email", user.Email));
            tokens.Add(new Token("User.FullName", user.GetFullName()));
            tokens.Add(new Token("User.FirstName", user.FirstName));
            tokens.Add(new Token("User.LastName", user.LastName));
            tokens.Add(new Token("User.MobilePhone", user.MobilePhone));

            // The raw password token is added only for a non-blank value. Otherwise the list has
            // no User.RawPassword key at all, rather than an empty one.
            if (!String.IsNullOrWhiteSpace(rawPassword))
            {
                tokens.Add(new Token("User.RawPassword", rawPassword));
            }

            // The link joins the store base URL, a fixed path, the user's stored recovery-token
            // attribute and the URL-encoded email. The path is appended directly after the base
            // URL, so any separating slash must come from the stored Url. The attribute value is
            // inserted without URL encoding.
            var passwordRecoveryToken = string.Format("{0}sifremi-unuttum/onay?token={1}&email={2}",
                GetStoreUrl(false),
                 user.GetAttribute<string>(SystemUserAttributeNames.PasswordRecoveryToken),
                 HttpUtility.UrlEncode(user.Email));

            // Marked never-HTML-encoded so the '&' between the query parameters is not turned into
            // "&amp;".
            tokens.Add(new Token("User.PasswordRecoveryURL", passwordRecoveryToken, true));

            // Same shape as the recovery link, but with a different path and the user's
            // account-activation attribute as the token value.
            var accountActivationToken = string.Format("{0}aktivasyon?token={1}&email={2}",
                GetStoreUrl(false),
                user.GetAttribute<string>(SystemUserAttributeNames.AccountActivationToken),
                HttpUtility.UrlEncode(user.Email));

            // Like the recovery link, it is flagged never-HTML-encoded so the '&' between the
            // query parameters survives.
            tokens.Add(new Token("User.AccountActivationURL", accountActivationToken, true));

            //event notification
            _eventPublisher.EntityTokensAdded(user, tokens);
        }

        /// <summary>
        /// Builds a registration link for an invited address. Both arguments must be non-blank, and
        /// a null, empty or whitespace value throws ArgumentNullException. Unlike the store and
        /// user methods, it publishes no event.
        /// </summary>
        public void AddCompanyInviteTokens(IList<Token> tokens, string companySubscriptionToken, string subscriptionSentTo)
        {
            if (string.IsNullOrWhiteSpace(companySubscriptionToken))
                throw new ArgumentNullException("companySubscriptionToken");

            if (string.IsNullOrWhiteSpace(subscriptionSentTo))
                throw new ArgumentNullException("subscriptionSentTo");

            // Only the email is URL-encoded; the subscription token is placed in the query string
            // exactly as given.
            var inviteUrl = string.Format("{0}kullanici-kayit?subscriptionToken={1}&email={2}",
                GetStoreUrl(false),
                companySubscriptionToken,
                HttpUtility.UrlEncode(subscriptionSentTo));

            // Flagged never-HTML-encoded for the same reason as the user links.
            tokens.Add(new Token("Company.InviteURL", inviteUrl, true));
        }

        /// <summary>
        /// Add system tokens
        /// </summary>
        /// <param name="tokens">List of already added tokens</param>
        public void AddSystemTokens(IList<Token> tokens)
        {
            // DateTime.Today is server local time, and ToShortDateString follows the current
            // thread culture, so the text depends on where and under which culture the code runs.
            tokens.Add(new Token("System.Date", DateTime.Today.ToShortDateString()));

            // Local date and time in the culture's default general format, with seconds.
            tokens.Add(new Token("System.Now", DateTime.Now.ToString()));
        }

        /// <summary>
        /// Reads the linked request, bidding company and bidding user through navigation
        /// properties, so each of them must be present.
        /// </summary>
        public void AddTransportRequestBiddingTokens(IList<Token> tokens, TransportRequestBidding transportRequestBidding)
        {
            if (transportRequestBidding == null)
                throw new ArgumentNullException("transportRequestBidding");

            tokens.Add(new Token("TransportRequestBidding.TransportRequestNumber", transportRequestBidding.TransportRequest.TransportRequestNumber));
            tokens.Add(new Token("TransportRequestBidding.BiddingCompany", transportRequestBidding.BiddingCompany.CompanyName));
            tokens.Add(new Token("TransportRequestBidding.BiddingUser", transportRequestBidding.BiddingUser.GetFullName()));
            // The bidding date is rendered as a short date, without the time.
            tokens.Add(new Token("TransportRequestBidding.BiddingDate", transportRequestBidding.BiddingDate.ToShortDateString()));
        }

        public void AddTransportRequestTokens(IList<Token> tokens, TransportRequest transportRequest, bool? hideCompanyName = null)
        {
            if (transportRequest == null)
                throw new ArgumentNullException("transportRequest");

            tokens.Add(new Token("TransportRequest.TransportRequestNumber", transportRequest.TransportRequestNumber));
            // When hideCompanyName is null, the request's own HideCompanyName flag decides; a
            // non-null argument overrides that flag. For example, passing false shows the full
            // name even on a request flagged as hidden, and passing true masks the name through
            // the string helper even when the request is not flagged.
            tokens.Add(new Token("TransportRequest.OwnerCompany", (!hideCompanyName.HasValue ? (transportRequest.HideCompanyName ? _stringHelper.HideCompanyName(transportRequest.Company.CompanyName) : transportRequest.Company.CompanyName) : (hideCompanyName.Value ? _stringHelper.HideCompanyName(transportRequest.Company.CompanyName) : transportRequest.Company.CompanyName))));

            // The vehicle type and box type tokens are added only when those entities are set. For
            // a request without them, the keys are absent from the list rather than empty.
            if (transportRequest.TransportVehicleType != null)
                tokens.Add(new Token("TransportRequest.TransportVehicleType", transportRequest.TransportVehicleType.VehicleTypeDescription));

            if (transportRequest.TransportVehicleBoxType != null)
                tokens.Add(new Token("TransportRequest.TransportVehicleBoxType", transportRequest.TransportVehicleBoxType.BoxType));

            tokens.Add(new Token("TransportRequest.Description", transportRequest.Description));
            // The "G" pattern gives the short date plus the long time in the current culture.
            tokens.Add(new Token("TransportRequest.TransportRequestCreateDate", transportRequest.TransportRequestCreateDate.ToString("G")));
            // A request with no expiry date gets an empty string, so the key is always present.
            tokens.Add(new Token("TransportRequest.TransportRequestExpireDate", transportRequest.TransportRequestExpireDate.HasValue ? transportRequest.TransportRequestExpireDate.Value.ToString("G") : ""));
            // Built from the store URL and the request Id. For example, Id 42 gives the store URL
            // followed by TransportRequest/Detail/42.
            tokens.Add(new Token("TransportRequest.DetailURL", $"{GetStoreUrl(false)}TransportRequest/Detail/{transportRequest.Id}"));
        }

        public void AddTransportRequestWatchListTokens(IList<Token> tokens, TransportRequestWatchList transportRequestWatchList)
        {
            if (transportRequestWatchList == null)
                throw new ArgumentNullException("transportRequestWatchList");

            // Each location level is optional. An unset country, city or town yields an empty
            // string, so all three keys are always added.
            tokens.Add(new Token("TransportRequestWatchList.LoadingCountry", transportRequestWatchList.LoadingCountry != null ? transportRequestWatchList.LoadingCountry.CountryName : ""));
            tokens.Add(new Token("TransportRequestWatchList.LoadingCity", transportRequestWatchList.LoadingCity != null ? transportRequestWatchList.LoadingCity.CityName : ""));
            tokens.Add(new Token("TransportRequestWatchList.LoadingTown", transportRequestWatchList.LoadingTown != null ? transportRequestWatchList.LoadingTown.TownName : ""));
        }

        public void AddTransportOrderTokens(IList<Token> tokens, TransportOrder transportOrder)
        {
            if (transportOrder == null)
                throw new ArgumentNullException("transportOrder");

            // Values come from the related request, carrier, contractor and opening user, each of
            // which must be loaded for its token to be built.
            tokens.Add(new Token("TransportOrder.TransportRequestNumber", transportOrder.TransportRequest.TransportRequestNumber));
            tokens.Add(new Token("TransportOrder.CarrierCompany", transportOrder.CarrierCompany.CompanyName));
            tokens.Add(new Token("TransportOrder.ContractorCompany", transportOrder.ContractorCompany.CompanyName));
            tokens.Add(new Token("TransportOrder.ContractorNote", transportOrder.ContractorNote));
            tokens.Add(new Token("TransportOrder.TransportOrderNumber", transportOrder.TransportOrderNumber));
            // Same "G" culture-dependent general format as the transport request dates.
            tokens.Add(new Token("TransportOrder.TransportOrderDate", transportOrder.TransportOrderDate.ToString("G")));
            tokens.Add(new Token("TransportOrder.TransportOrderOpenedByUser", transportOrder.TransportOrderOpenedByUser.GetFullName()));
            tokens.Add(new Token("TransportOrder.Description", transportOrder.Description));
        }

        public void AddAccountingInvoiceTokens(IList<Token> tokens, AccountingInvoice accountingInvoice)
        {
            if (accountingInvoice == null)
                throw new ArgumentNullException("accountingInvoice");

            // The vendor company and membership package are read directly and must be present.
            tokens.Add(new Token("AccountingInvoice.VendorCompany", accountingInvoice.VendorCompany.CompanyName));
            tokens.Add(new Token("AccountingInvoice.MembershipPackageName", accountingInvoice.MembershipPackage.PackageName));
            // A missing credit count renders as "-" rather than an empty string, as does a missing
            // due date below.
            tokens.Add(new Token("AccountingInvoice.CreditsCount", accountingInvoice.CreditsCount.HasValue ? accountingInvoice.CreditsCount.Value.ToString() : "-"));
            // Price and invoice amount are both formatted with the invoice's own Currency, not a
            // working or primary currency.
            tokens.Add(new Token("AccountingInvoice.Price", _priceFormatter.FormatPrice(accountingInvoice.Price, true, accountingInvoice.Currency)));
            tokens.Add(new Token("AccountingInvoice.InvoiceAmount", _priceFormatter.FormatPrice(accountingInvoice.InvoiceAmount, true, accountingInvoice.Currency)));
            // Uses the default ToString format, unlike the "G" pattern used for the transport
            // dates.
            tokens.Add(new Token("AccountingInvoice.InvoiceDate", accountingInvoice.InvoiceDate.ToString()));
            tokens.Add(new Token("AccountingInvoice.InvoicePaymentDueDate", accountingInvoice.InvoicePaymentDueDate.HasValue ? accountingInvoice.InvoicePaymentDueDate.Value.ToString() : "-"));
            // Gives the full name of the user who approved the linked credit transaction, or "-"
            // when the invoice has no transaction.
            tokens.Add(new Token("AccountingInvoice.User", accountingInvoice.UserCreditTransaction != null ? accountingInvoice.UserCreditTransaction.ApprovedByUser.GetFullName() : "-"));
        }

        public void AddTransportationLicenseTokens(IList<Token> tokens, TransportationLicense transportationLicense, string rejectMessage = null)
        {
            if (transportationLicense == null)
                throw new ArgumentNullException("transportationLicense");

            // Combines name and code. For example, name "X" and code "Y" give "X (Y)".
            tokens.Add(new Token("TransportationLicense.Info", string.Format("{0} ({1})", transportationLicense.LicenseName, transportationLicense.LicenseCode)));
            // A null or whitespace reject message becomes an empty string, so the key is always
            // present, just as in the company and attachment methods.
            tokens.Add(new Token("TransportationLicense.RejectMessage", !string.IsNullOrWhiteSpace(rejectMessage) ? rejectMessage : ""));
        }

        public void AddCompanyTokens(IList<Token> tokens, Company company, string rejectMessage = null)
        {
            if (company == null)
                throw new ArgumentNullException("company");

            // Company fields are copied as stored, with no masking, unlike the owner company on
            // transport request tokens.
            tokens.Add(new Token("Company.Name", company.CompanyName));
            tokens.Add(new Token("Company.TaxNumber", company.TaxNumber));
            tokens.Add(new Token("Company.Phone", company.Phone));
            tokens.Add(new Token("Company.RejectMessage", !string.IsNullOrWhiteSpace(rejectMessage) ? rejectMessage : ""));
        }

        public void AddTransportOrderAttachmentTokens(IList<Token> tokens, TransportOrderAttachment transportOrderAttachment, string rejectMessage = null)
        {
            if (transportOrderAttachment == null)
                throw new ArgumentNullException("transportOrderAttachment");

            // The attachment type enum is rendered in the current working language through the
            // localization service.
            tokens.Add(new Token("TransportOrder.Attachments.Type", transportOrderAttachment.TransportOrderAttachmentType.GetLocalizedEnum(_localizationService, _workContext.WorkingLanguage.Id)));
            tokens.Add(new Token("TransportOrder.Attachments.RejectMessage", !string.IsNullOrWhiteSpace(rejectMessage) ? rejectMessage : ""));
        }

        #endregion
    }
}
