/*
 * Sends one-time invitation messages for load-spot transport requests that have not yet had
 * invites sent. It loads every such non-deleted request and skips those whose project start date
 * is still in the future. For each remaining request it sends a localized message per non-deleted
 * invitee company, addressed to that company's active administrators and employees. A request is
 * marked InvitesSent and saved only after at least one message was sent. Requests that are skipped
 * or have no invitees therefore keep InvitesSent false and are picked up again on the next run.
 */
using System;
using System.Linq;
using System.Web.UI;
using CaldeTec.Data;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using ILogger = CaldeTec.Services.Logging.ILogger;
using CaldeTec.Services.Users;

namespace CaldeTec.Services.Transport
{
	public class Task_SendTransportRequestInviteesNotifications : Tasks.ITask
	{
		private readonly ITransportRequestService _transportRequestService;
		private readonly IUserMessageService _userMessageService;
		private readonly ILocalizationService _localizationService;
		private readonly ILogger _logger;

		public Task_SendTransportRequestInviteesNotifications(ITransportRequestService transportRequestService,
			IUserMessageService userMessageService,
			ILocalizationService localizationService,
			ILogger logger)
		{
			this._transportRequestService = transportRequestService;
			this._userMessageService = userMessageService;
			this._localizationService = localizationService;
			this._logger = logger;
		}

		public void Execute()
		{
			var transportRequests = _transportRequestService.GetAllTransportRequests(transportRequestType: TransportRequestType.LoadSpot, invitesSent: false, showDeleted: false, pageSize: int.MaxValue);

			// pageSize is int.MaxValue so that the whole result forms a single page, which this
			// loop walks by index.
			for (int i = 0; i < transportRequests.TotalCount; i++)
			{
				var transportRequest = transportRequests[i];

				if (transportRequest.ProjectStartDate <= DateTime.Now)
				{
					var transportRequestInvitees = transportRequest.TransportRequestInvitees.Where(x => !x.IsDeleted);

					int notified = 0;

					if (transportRequestInvitees.FirstOrDefault() != null)
					{
						foreach (var transportRequestInvitee in transportRequestInvitees)
						{
							// Distinct runs on the user objects before they are projected to ids.
							// The resulting id array can be empty, and SendMessage is still called
							// in that case, with the invitee still counting toward notified.
							var users = transportRequestInvitee.InvitedCompany.CompanyUsers.Where(x => !x.IsDeleted && x.IsActive && (x.IsCompanyAdministrator() || x.IsCompanyEmployee())).Distinct().Select(x => x.Id).ToArray();

							_userMessageService.SendMessage("", string.Format(_localizationService.GetResource("Web.TransportRequests.Invitees.Insert.UserMessage"), transportRequest.User.GetFullName(), transportRequest.Company.CompanyName, transportRequest.TransportRequestNumber), transportRequest.UserId, users, true, false, transportRequestId: transportRequest.Id);

							notified++;
						}
					}

					if (notified > 0)
					{
						transportRequest.InvitesSent = true;

						_transportRequestService.UpdateTransportRequest(transportRequest);
					}
				}
			}

			_logger.InsertLog(LogLevel.Information, "Task \"Task_SendTransportRequestInviteesNotifications\" executed.", "");
		}
	}
}
