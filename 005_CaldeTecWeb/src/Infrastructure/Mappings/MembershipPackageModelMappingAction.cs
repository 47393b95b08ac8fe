/*
 * Sets the formatted package price when a MembershipPackage is mapped to a MembershipPackageModel.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Models.Membership;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Membership package domain model to presentation model.
    /// </summary>
    public class MembershipPackageModelMappingAction : IMappingAction<MembershipPackage, MembershipPackageModel>
    {
        #region Hizmetler

        public void Process(MembershipPackage source, MembershipPackageModel destination, ResolutionContext context)
        {
            var _localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            var _priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            // A price above zero is formatted in the package's own PriceCurrency. A price of zero
            // or below shows the localized "Web.Common.Price.Free" resource instead.
            destination.FormattedPackagePrice = source.PackagePrice > decimal.Zero ? _priceFormatter.FormatPrice(source.PackagePrice, true, source.PriceCurrency) : _localizationService.GetResource("Web.Common.Price.Free");

        }

        #endregion
    }
}
