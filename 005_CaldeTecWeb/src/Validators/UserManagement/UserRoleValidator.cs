/*
 * Validates a role being created or edited. Name and SystemName get length rules, plus a check
 * that no other role in the current user's company already uses the same value, ignoring case.
 * SystemName is required only when the current user passes IsSystemAdmin(true). Each uniqueness
 * rule calls GetAllUserRoles, so validating one model loads the company's roles twice.
 */
using FluentValidation;
using CaldeTec.Core;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Users;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.UserManagement;
using System.Linq;

namespace CaldeTec.Web.Validators.UserManagement
{
    public class UserRoleValidator : BaseAppValidator<UserRoleModel> {

        public UserRoleValidator(ILocalizationService localizationService, IUserService userService, IWorkContext workContext) {
            RuleFor(x => x.Name)
            .NotEmpty().WithMessage(localizationService.GetResource("Web.Users.Roles.Fields.Name.Required"))
            .Length(3, 255).WithMessage(localizationService.GetResource("Web.Users.Roles.Fields.Name.Length"));

            // For other users the Must rule always passes. Length passes a null SystemName, but an
            // empty string is shorter than 3 and fails.
            RuleFor(x => x.SystemName)
            .Must((model, systemName) => workContext.CurrentUser.IsSystemAdmin(true) ? !string.IsNullOrWhiteSpace(systemName) : true).WithMessage(localizationService.GetResource("Web.Users.Roles.Fields.SystemName.Required"))
            .Length(3, 255).WithMessage(localizationService.GetResource("Web.Users.Roles.Fields.SystemName.Length"));

            // The role with the model's own Id is skipped, so an edit can keep its name. Example:
            // role 3 is "Admin". A new model (Id 0) named "admin" matches it and fails, while
            // model 3 named "admin" passes. Empty names are left to the NotEmpty rule above.
            RuleFor(x => x.Name).Must((model, roleName) => string.IsNullOrEmpty(roleName) || userService.GetAllUserRoles(workContext.CurrentUser.CompanyId).FirstOrDefault(
                                                        x => x.Id != model.Id && x.Name != null && x.Name.ToLower() == roleName.ToLower()) == null).
                                                        WithMessage(localizationService.GetResource("Web.Users.Roles.Fields.Name.Exists"));

            // This is the same duplicate test as for Name, applied to SystemName. Roles with a
            // null SystemName never count as a match.
            RuleFor(x => x.SystemName).Must((model, systemName) => string.IsNullOrEmpty(systemName) || userService.GetAllUserRoles(workContext.CurrentUser.CompanyId).FirstOrDefault(
                                            x => x.Id != model.Id && x.SystemName != null && x.SystemName.ToLower() == systemName.ToLower()) == null).
                                            WithMessage(localizationService.GetResource("Web.Users.Roles.Fields.SystemName.Exists"));
        }

    }
}
