/*
 * Adds display fields to a company transportation license view model: a combined license label, a
 * URL for the attached document and a localized approval status. The services are resolved from
 * the engine container on each call.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Localization;
using CaldeTec.Core;
using CaldeTec.Services.Media;
using CaldeTec.Web.Models.Companies;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class CompanyTransportationLicenseModelMappingAction : IMappingAction<CompanyTransportationLicense, CompanyTransportationLicenseModel>
    {
        public void Process(CompanyTransportationLicense source, CompanyTransportationLicenseModel destination, ResolutionContext context)
        {
            var localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            var workContext = EngineContext.Current.Resolve<IWorkContext>();
            var documentService = EngineContext.Current.Resolve<IDocumentService>();

            // Produces "Name (Code)", for example "Tanker (T2)". TransportationLicense must be
            // loaded, since it is read without a check.
            destination.TransportationLicenseInfo = string.Format("{0} ({1})", source.TransportationLicense.LicenseName, source.TransportationLicense.LicenseCode);
            destination.DocumentUrl = documentService.GetDocumentUrl(source.Document);
            // The approval status is localized for the current work context.
            destination.ApprovalStatusName = source.ApprovalStatus.GetLocalizedEnum(localizationService, workContext);
        }
    }
}
