/*
 * Validates a user's profile. It requires an identity number, names, a mobile phone, the first
 * address line and the country, city and town choices. It also checks lengths on the optional
 * second address line and the district. The IDNumber rule matches the one in DriverUserValidator.
 */
#region

using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Users;

#endregion

namespace CaldeTec.Web.Validators.Users
{
    public class UserInfoValidator : BaseAppValidator<UserInfoModel>
    {
        public UserInfoValidator(ILocalizationService localizationService)
        {
            // Keep this 5–50 range in step with DriverUserValidator if either one changes.
            RuleFor(x => x.IDNumber)
           .NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Fields.IDNumber.Required"))
           .Length(5, 50).WithMessage(localizationService.GetResource("Web.Users.Fields.IDNumber.Length"));

            // Names must be 2–100 characters. A one-letter name such as "A" fails.
            RuleFor(x => x.FirstName)
                .NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Fields.FirstName.Required"))
                .Length(2, 100).WithMessage(localizationService.GetResource("Web.Users.Fields.FirstName.Length"));

            RuleFor(x => x.LastName)
               .NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Fields.LastName.Required"))
               .Length(2, 100).WithMessage(localizationService.GetResource("Web.Users.Fields.LastName.Length"));

            RuleFor(x => x.MobilePhone)
              .NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Fields.MobilePhone.Required"))
              .Length(7, 50).WithMessage(localizationService.GetResource("Web.Users.Fields.MobilePhone.Length"));

            // Length(1, 250) adds only the upper limit here, since NotEmpty already rejects blank
            // input.
            RuleFor(x => x.Address1)
            .NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Fields.Address1.Required"))
            .Length(1, 250).WithMessage(localizationService.GetResource("Web.Users.Fields.Address1.Length"));
            // Address2 has no NotEmpty rule, so null passes. An empty string still fails, because
            // its length of 0 is below 1.
            RuleFor(x => x.Address2)
            .Length(1, 250).WithMessage(localizationService.GetResource("Web.Users.Fields.Address2.Length"));

            // The district is optional when null. When given it needs 3–250 characters, so "ab"
            // fails.
            RuleFor(x => x.DistrictName).Length(3, 250).WithMessage(localizationService.GetResource("Web.Users.Fields.DistrictName.Length"));

            // NotEmpty fails on a missing value or on the default value of the id's type. This is
            // how an unselected country, city or town is caught.
            RuleFor(x => x.CountryId).NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Fields.CountryId.Required"));
            RuleFor(x => x.CityId).NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Fields.CityId.Required"));
            RuleFor(x => x.TownId).NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Fields.TownId.Required"));
        }
    }
}
