/*
 * Checks a user model for the user management screens. Rules inside the ChangePassword rule set
 * run only when that set is requested, and the rules outside it form the default set, so the
 * password is checked only on that path. Optional fields such as IDNumber, Phone2, the addresses
 * and DistrictName have only Length rules, which pass a null value.
 */
using FluentValidation;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Users;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.UserManagement;
using System.Linq;

namespace CaldeTec.Web.Validators.UserManagement
{
    public class UserValidator : BaseAppValidator<UserModel>
    {
        public UserValidator(ILocalizationService localizationService,IUserService userService)
        {
            // Within this set the email is checked for format only, so a null email passes here;
            // the required check is in the default rules.
            RuleSet("ChangePassword", () =>
            {
                RuleFor(x => x.Email)
                   .EmailAddress()
                   .WithMessage(localizationService.GetResource("Web.Users.Fields.EmailAddress.Invalid"));

                RuleFor(x => x.Password)
                     .NotEmpty()
                     .WithMessage(localizationService.GetResource("Web.Users.Fields.Password.Required"))
                     .Length(6, 20)
                     .WithMessage(localizationService.GetResource("Web.Users.Fields.Password.Length"));
            });

            // The company is required unless the user is given the system administrator role. The
            // role is looked up on every validation, and if it does not exist, the company is
            // always required.
            RuleFor(x => x.CompanyId)
                  .NotEmpty().When(x =>
                  {
                      var systemAdministratorRole = userService.GetUserRoleBySystemName(SystemUserRoleNames.SystemAdministrator);
                      if (systemAdministratorRole == null)
                          return true;
                      // For example, selected ids [3, 7] with administrator id 7 make the
                      // condition false, so an empty CompanyId passes; a null selection keeps the
                      // company required.
                      if (x.SelectedUserRoleIds != null && x.SelectedUserRoleIds.Contains(systemAdministratorRole.Id))
                          return false;

                      return true;
                  })
                  .WithMessage(localizationService.GetResource("Web.Users.Fields.Company.Required"));

            RuleFor(x => x.Email)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Users.Fields.Email.Required"))
                .EmailAddress()
                .WithMessage(localizationService.GetResource("Web.Users.Fields.EmailAddress.Invalid"));

            // A non-null IDNumber must be exactly 11 characters long.
            RuleFor(x => x.IDNumber)
              .Length(11)
              .WithMessage(localizationService.GetResource("Web.Users.Fields.IDNumber.Length"));

            RuleFor(x => x.FirstName)
                 .NotEmpty()
                 .WithMessage(localizationService.GetResource("Web.Users.Fields.FirstName.Required"))
                 .Length(2, 100)
                 .WithMessage(localizationService.GetResource("Web.Users.Fields.FirstName.Length"));

            RuleFor(x => x.LastName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Users.Fields.LastName.Required"))
                .Length(2, 100)
                .WithMessage(localizationService.GetResource("Web.Users.Fields.LastName.Length"));

            RuleFor(x => x.MobilePhone)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Users.Fields.MobilePhone.Required"))
                .Length(7, 50)
                .WithMessage(localizationService.GetResource("Web.Users.Fields.MobilePhone.Length"));

            // Phone2 may be left null, but any value given needs 7 to 50 characters.
            RuleFor(x => x.Phone2)
                 .Length(7, 50)
                 .WithMessage(localizationService.GetResource("Web.Users.Fields.Phone2.Length"));

            RuleFor(x => x.Address1)
                 .Length(1, 250)
                 .WithMessage(localizationService.GetResource("Web.Users.Fields.Address1.Length"));

            RuleFor(x => x.Address2)
                 .Length(1, 250)
                 .WithMessage(localizationService.GetResource("Web.Users.Fields.Address2.Length"));

            RuleFor(x => x.DistrictName)
                 .Length(3, 250)
                 .WithMessage(localizationService.GetResource("Web.Users.Fields.DistrictName.Length"));


        }
    }
}
