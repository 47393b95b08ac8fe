/*
 * Fills the display fields of a CompanyModel when a Company is mapped to it: a localized status
 * name, a formatted service fee and the decrypted UETDS password. The four services are resolved
 * from EngineContext on each call.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;
using CaldeTec.Core;
using CaldeTec.Web.Models.Companies;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Company domain model to presentation model.
    /// </summary>
    public class CompanyModelMappingAction : IMappingAction<Company, CompanyModel>
    {
        #region Hizmetler

        public void Process(Company source, CompanyModel destination, ResolutionContext context)
        {
            var _localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            var _workContext = EngineContext.Current.Resolve<IWorkContext>();
            var _priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();
            var _encryptionService = EngineContext.Current.Resolve<IEncryptionService>();

            destination.CompanyStatusName = source.CompanyStatus.GetLocalizedEnum(_localizationService, _workContext);

            // A null SpecialTransportServiceFee gives an empty string, not a formatted zero.
            destination.SpecialTransportServiceFeeFormatted = source.SpecialTransportServiceFee.HasValue ? _priceFormatter.FormatPrice(source.SpecialTransportServiceFee.Value, true) : string.Empty;
            // Reverses the EncryptText done by CompanyEntityMappingAction, so the model holds the
            // password in plain text.
            destination.UetdsPassword = _encryptionService.DecryptText(source.UetdsPassword);
        }

        #endregion
    }
}
