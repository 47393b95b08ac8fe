/*
 * Checks the driver-user form before it is accepted, and rejects an identity number that is
 * missing or not between 5 and 50 characters long.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.UserManagement;

namespace CaldeTec.Web.Validators.UserManagement
{
    public class DriverUserValidator : BaseAppValidator<DriverUserModel> {

        public DriverUserValidator(ILocalizationService localizationService) {

            // NotEmpty also rejects a string of only spaces. Each message text is looked up once,
            // when the validator is built, not on each validation.
            RuleFor(x => x.IDNumber)
            .NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Fields.IDNumber.Required"))
            .Length(5, 50).WithMessage(localizationService.GetResource("Web.Users.Fields.IDNumber.Length"));
        }
    }
}
