/*
 * Checks the search filters of a membership package list so that each upper bound is not below its
 * lower bound, for both price and credit count. Both rules follow one pattern: a missing lower
 * bound accepts any upper bound; otherwise the upper bound must be set and be at least the lower
 * one.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Membership;

namespace CaldeTec.Web.Validators.Membership
{
    public class MembershipPackageListValidator : BaseAppValidator<MembershipPackageListModel>
    {
        #region Ctor

        public MembershipPackageListValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.SearchPackagePriceTo)
                .Must((membershipPackageListModel, searchPackagePriceTo) =>
                {
                    // With no lower bound there is nothing to compare against, so any upper value
                    // passes, even null.
                    if (!membershipPackageListModel.SearchPackagePriceFrom.HasValue)
                    {
                        return true;
                    }

                    // A null upper bound fails here, because the lifted >= on a null operand
                    // yields false. For example, From 10 and To 5 fails, From 10 and To null
                    // fails, and From 10 and To 10 passes.
                    return searchPackagePriceTo >= membershipPackageListModel.SearchPackagePriceFrom &&
                           searchPackagePriceTo.HasValue && membershipPackageListModel.SearchPackagePriceFrom.HasValue;
                })
                .WithMessage(localizationService.GetResource("Web.Membership.Packages.Fields.SearchPackagePriceTo.GreaterThanFrom"));

            RuleFor(x => x.SearchCreditsCountTo)
                .Must((membershipPackageListModel, searchCreditsCountTo) =>
                {
                    if (!membershipPackageListModel.SearchCreditsCountFrom.HasValue)
                    {
                        return true;
                    }

                    // Same pattern as the price range, applied to credit counts.
                    return searchCreditsCountTo >= membershipPackageListModel.SearchCreditsCountFrom &&
                           searchCreditsCountTo.HasValue && membershipPackageListModel.SearchCreditsCountFrom.HasValue;
                })
                .WithMessage(localizationService.GetResource("Web.Membership.Packages.Fields.SearchCreditsCountTo.GreaterThanFrom"));
        }
        #endregion
    }
}
