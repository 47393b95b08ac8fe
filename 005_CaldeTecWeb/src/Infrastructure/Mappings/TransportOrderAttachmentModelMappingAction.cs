/*
 * Builds display text for a transport order attachment. This covers the vehicle plate and driver
 * name, the document URL, a description of the route stop, the localized attachment type, and an
 * icon path chosen by file extension.
 */
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Media;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.TransportOrders;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Transport Order attachments domain model to presentation model.
    /// </summary>
    public class TransportOrderAttachmentModelMappingAction : IMappingAction<TransportOrderAttachment, TransportOrderAttachmentModel>
    {
        #region Services

        public void Process(TransportOrderAttachment source, TransportOrderAttachmentModel destination, ResolutionContext context)
        {
            var _localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            var _workContext = EngineContext.Current.Resolve<IWorkContext>();
            var _documentService = EngineContext.Current.Resolve<IDocumentService>();

            // An attachment without a TransportOrderVehicle gets an empty name. Otherwise the text
            // is "plate - driver full name".
            destination.TransportOrderVehicleName = source.TransportOrderVehicle != null ? string.Format("{0} - {1}", source.TransportOrderVehicle.TransportVehicle.VehiclePlateNumber, source.TransportOrderVehicle.DriverUser.GetFullName()) : string.Empty;
            destination.DocumentUrl = _documentService.GetDocumentUrl(source.Document);
            // Gives "[route sequence] town / city (destination type)". TransportOrderVehicleRoute
            // and each property along this path are read with no null check, so all of them must
            // be loaded.
            destination.TransportOrderVehicleRouteInfo = string.Format("[{0}] {1} / {2} ({3})", source.TransportOrderVehicleRoute.TransportRequestDestination.TransportationRouteSequence, source.TransportOrderVehicleRoute.TransportRequestDestination.TransportDestination.Town.TownName, source.TransportOrderVehicleRoute.TransportRequestDestination.TransportDestination.City.CityName, source.TransportOrderVehicleRoute.TransportRequestDestination.TransportRequestDestinationType.DestinationType);
            destination.TransportOrderAttachmentTypeName = source.TransportOrderAttachmentType.GetLocalizedEnum(_localizationService, _workContext);
            // Dots are removed from the extension, so ".pdf" maps to
            // \Content\Images\FileExtension\pdf.png.
            destination.iconPath = "\\Content\\Images\\FileExtension\\" + source.Document.FileExtension.Replace(".", "") + ".png";
        }

        #endregion
    }
}
