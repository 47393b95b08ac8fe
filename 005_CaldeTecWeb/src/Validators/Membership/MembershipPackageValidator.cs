/*
 * Validates a membership package form. Name, description, price, currency and credit count are all
 * required, the name must be 3–100 characters long, and the credit count must be positive. Each
 * message is looked up through the localization service when the validator is built.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Membership;

namespace CaldeTec.Web.Validators.Membership
{
    public class MembershipPackageValidator : BaseAppValidator<MembershipPackageModel>
    {
        #region Ctor

        public MembershipPackageValidator(ILocalizationService localizationService)
        {
            // An empty name fails NotEmpty and also Length(3, 100), since 0 is below 3; a
            // two-character name fails only the length rule.
            RuleFor(x => x.PackageName)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Membership.Packages.Fields.PackageName.Required"))
                .Length(3, 100)
                .WithMessage(localizationService.GetResource("Web.Membership.Packages.Fields.PackageName.Length"));


            RuleFor(x => x.PackageDescription)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Membership.Packages.Fields.PackageDescription.Required"));


            RuleFor(x => x.PackagePrice)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Membership.Packages.Fields.PackagePrice.Required"));

            RuleFor(x => x.PriceCurrencyId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Membership.Packages.Fields.PriceCurrencyId.Required"));


            // A negative count such as -2 passes NotEmpty but fails GreaterThan(0). A count of 0
            // fails GreaterThan(0) too.
            RuleFor(x => x.CreditsCount)
                .NotEmpty()
                .WithMessage(
                    localizationService.GetResource("Web.Membership.Packages.Fields.CreditsCount.Required"))
                .GreaterThan(0)
                .WithMessage(
                    localizationService.GetResource("Web.Membership.Packages.Fields.CreditsCount.GreaterThanZero"));
        }
        #endregion
    }
}
