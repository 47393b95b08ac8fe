/*
 * Checks a UETDS transport notification status model. The status name must be present and not used
 * by any stored status, checked through the injected service only while CreatedByUserId is 0 or
 * less. The color code must be a hex color such as "#fff" or "#1A2B3C".
 */
using FluentValidation;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Services.Localization;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.UETDS;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace CaldeTec.Web.Validators.UETDS
{

	public class UETDSTransportNotificationStatusValidator : BaseAppValidator<UETDSTransportNotificationStatusModel>
	{
		private readonly IUETDSTransportNotificationStatusService _uETDSTransportNotificationStatusService;

		public UETDSTransportNotificationStatusValidator(ILocalizationService localizationService, IUETDSTransportNotificationStatusService uETDSTransportNotificationStatusService)
		{
			_uETDSTransportNotificationStatusService = uETDSTransportNotificationStatusService;
			// When applies to both NotEmpty and Must before it, so a positive CreatedByUserId
			// skips every check on the name.
			RuleFor(x => x.StatusName)
				.NotEmpty()
				.WithMessage(localizationService.GetResource("Web.UETDSTransportNotificationStatus.Errors.UnprocessableEntity.OwnershipNameCannotBeNullOrEmpty"))
				.Must(IsStatusNameExist)
				.When(x => x.CreatedByUserId <= 0)
				.WithMessage(localizationService.GetResource("Web.UETDSTransportNotificationStatus.Errors.Conflict.EntityAlreadyExist"));

			// StopOnFirstFailure keeps a null or empty code from reaching the regex, where
			// Regex.Match would throw on null.
			RuleFor(x => x.StatusColorCode).Cascade(CascadeMode.StopOnFirstFailure)
				.NotEmpty()
				.WithMessage(localizationService.GetResource("Web.UETDSTransportNotificationStatus.Errors.UnprocessableEntity.ColorCodeCannotBeNullOrEmpty"))
				.Must(IsColorHexCodeValid)
				.WithMessage(localizationService.GetResource("Web.UETDSTransportNotificationStatus.Errors.UnprocessableEntity.InvalidColorHexCode"));


		}

		private bool IsStatusNameExist(string statusName)
		{
			// The name is compared without regard to case, and the input is trimmed but the stored
			// names are not. "Delivered " therefore matches a stored "delivered". A
			// null name is left to NotEmpty to report.
			if (statusName == null)
			{
				return true;
			}

			var transportNotificationStatus = _uETDSTransportNotificationStatusService.Get(x => x.StatusName.ToLower() == statusName.Trim().ToLower()).FirstOrDefault();

			if (transportNotificationStatus != null)
			{
				return false;
			}

			return true;
		}

		private bool IsColorHexCodeValid(string colorCode)
		{
            // Accepts "#" followed by exactly three or six hex digits in either case: "#abc"
            // passes, while "#abcd" and "abc" fail.
            return Regex.Match(colorCode, "^#(?:[0-9a-fA-F]{3}){1,2}$").Success;
		}
	}
}
