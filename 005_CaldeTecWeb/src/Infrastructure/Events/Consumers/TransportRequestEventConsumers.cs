/*
 * Notifies watch-list owners about new public transport requests. Insert and update events are
 * filtered here: only non-temporary, public requests of the Public type pass, and an update must
 * also not be deleted and must be at most 30 minutes past creation. A request that passes goes to
 * SearchAndSendWatchListMatches. For each watch list of the current user's company, that method
 * sends a mail and an in-app message to the watch list company's active administrators. Both
 * handlers read the current user and working language from IWorkContext, so that context must have
 * a current user.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Events;
using CaldeTec.Services.Events;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Security;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Services.Users;
using System;
using System.Linq;
using CaldeTec.Core.Domain.Messages;

namespace CaldeTec.Web.Infrastructure.Events.Consumers
{
    public class TransportRequestEventConsumers :
        IConsumer<EntityInserted<TransportRequest>>,
        IConsumer<EntityUpdated<TransportRequest>>
    {
        private readonly ITransportRequestService _transportRequestService;
        private readonly IWorkflowMessageService _workflowMessageService;
        private readonly IUserMessageService _userMessageService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;

        public TransportRequestEventConsumers(
            ITransportRequestService transportRequestService,
            IWorkflowMessageService workflowMessageService,
            IUserMessageService userMessageService,
            ILocalizationService localizationService,
            IWorkContext workContext)
        {
            _transportRequestService = transportRequestService;
            _workflowMessageService = workflowMessageService;
            _userMessageService = userMessageService;
            _localizationService = localizationService;
            _workContext = workContext;
        }

        /// <summary>
        /// Sends one mail and one message per watch list found; this method applies no route or
        /// criteria test of its own before sending.
        /// </summary>
        protected virtual void SearchAndSendWatchListMatches(
            TransportRequest transportRequest)
        {
            // Picks, among non-deleted loading destinations, the one with the lowest route
            // sequence, e.g. sequences 2 and 1 give the one at 1; the request needs at least one
            // such destination.
            var transportDestination = transportRequest.TransportRequestDestinations.Where(x =>
                !x.IsDeleted &&
                x.TransportDestination.IsLoadingDestination).OrderBy(x =>
                x.TransportationRouteSequence).FirstOrDefault().TransportDestination;

            // Watch lists are limited to the company of the user acting in the current context.
            var transportRequestWatchLists = _transportRequestService.SearchAllTransportRequestWatchLists(
                companyId: _workContext.CurrentUser.CompanyId);

            if (transportRequestWatchLists.TotalCount > 0)
            {
                // The index runs from 0 to TotalCount - 1 and reads the returned collection by
                // position.
                for (var i = 0; i < transportRequestWatchLists.TotalCount; i++)
                {
                    #region Send mail

                    var transportRequestWatchList = transportRequestWatchLists[i];

                    // The mail language is the current working language, the same for every
                    // recipient.
                    _workflowMessageService.SendTransportRequestMatchesWatchListMail(
                        transportRequestWatchList,
                        transportRequest,
                        _workContext.WorkingLanguage.Id);

                    #endregion

                    #region Send mobile message

                    #region Users

                    // Recipients are users of the watch list's company who are not deleted, are
                    // active and pass IsCompanyAdministrator with true as its argument.
                    var companyAdministratorUsers = transportRequestWatchList.Company.CompanyUsers.Where(x =>
                            !x.IsDeleted &&
                            x.IsActive &&
                            x.IsCompanyAdministrator(true))
                        .ToArray();

                    #endregion

                    // The text is the localized Web.TransportRequests.WatchLists.Match resource
                    // with the request number filled into its {0} placeholder; the current user is
                    // the sender and the request id is attached, and the other arguments are
                    // passed as they stand.
                    _userMessageService.SendMessage(
                        "",
                        string.Format(_localizationService.GetResource("Web.TransportRequests.WatchLists.Match"),
                            transportRequest.TransportRequestNumber),
                        _workContext.CurrentUser.Id,
                        companyAdministratorUsers
                            .Select(x => x.Id)
                            .ToArray(),
                        true,
                        false,
                        null,
                        transportRequest.Id,
                        null,
                        null,
                        null,
                        null,
                        false,
                        false);

                    #endregion
                }
            }
        }

        public void HandleEvent(EntityInserted<TransportRequest> eventMessage)
        {
            var transportRequest = eventMessage.Entity;
            // Inserts are sent at once, with no age check.
            if (!transportRequest.IsTemporary &&
                transportRequest.IsPublic &&
                transportRequest.TransportRequestType == TransportRequestType.Public)
            {
                SearchAndSendWatchListMatches(transportRequest);
            }
        }

        public void HandleEvent(EntityUpdated<TransportRequest> eventMessage)
        {
            var transportRequest = eventMessage.Entity;
            // Minutes since creation by local time, e.g. created at 10:00 and updated at 10:20
            // gives 20 and passes, while 10:45 gives 45 and is skipped; each update inside the
            // window sends again.
            var minute = System.DateTime.Now.Subtract(transportRequest.TransportRequestCreateDate).TotalMinutes;
            if (!transportRequest.IsTemporary &&
                transportRequest.IsPublic &&
                !transportRequest.IsDeleted &&
                (minute <= 30 /* eğer talep 30 dakikadan kısa bir süre oluşturuldu ise(oluşturulalı yaklaşık değerlendirdiğimiz için guncelleme olayında aynı kayıt için tekrar mail gitmesinin önüne geçiliyor) */) &&
                transportRequest.TransportRequestType == TransportRequestType.Public)
            {
                SearchAndSendWatchListMatches(transportRequest);
            }
        }
    }
}
