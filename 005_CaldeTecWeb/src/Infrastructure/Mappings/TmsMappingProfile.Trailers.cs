/*
 * Registers AutoMapper maps in both directions between the Trailer domain entity and TrailerModel
 * as one part of a partial mapping profile. The entity-to-model map flattens related entities into
 * display names and leaves list and formatted fields unmapped. The model-to-entity map copies only
 * plain fields and leaves navigation properties and audit fields untouched. The maps exist only
 * after CreateTrailerMaps runs.
 */
using System.Web.Mvc;
using AutoMapper;
using CaldeTec.Core.Domain.Companies;


using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;

using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Directory;

using CaldeTec.Web.Models.Settings;
using CaldeTec.Web.Models.Trailers;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.Users;
using CaldeTec.Web.Models.Vehicles;
using CaldeTec.Web.Models;

using CaldeTec.Services.Users;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Because this method is protected virtual, a derived profile can override it to change or
        /// replace both trailer maps.
        /// </summary>
        protected virtual void CreateTrailerMaps(){
            // Ignored members keep their defaults here, so configuration validation does not
            // report them as unmapped. TrailerModelMappingAction runs after every member mapping,
            // so it sees the populated model. Brand, TrailerType and LastUpdatedByUser fall back
            // to an empty string when null. OwnerCompany, VehicleOwnership, TrailerLicenseOwner
            // and CreatedByUser are read with no such check.
            this.CreateMap<Trailer, TrailerModel>()
                .ForMember(dest => dest.AvailableOwnerCompanies, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableBrands, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableVehicleBrandModels, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTrailerTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableVehicleOwnerships, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCurrencies, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleLicenseOwnerships, mo => mo.Ignore())
                .ForMember(dest => dest.TransportDestinationInfo, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleValueFormatted, mo => mo.Ignore())
                .ForMember(dest => dest.TrailerAge, mo => mo.Ignore())
                .ForMember(dest => dest.OwnerCompanyName, mo => mo.MapFrom(x => x.OwnerCompany.CompanyName))
                .ForMember(dest => dest.BrandName, mo => mo.MapFrom(x => x.Brand == null ? string.Empty : x.Brand.BrandName))
                .ForMember(dest => dest.TrailerTypeName, mo => mo.MapFrom(x => x.TrailerType == null ? string.Empty : x.TrailerType.TrailerTypeName))
                .ForMember(dest => dest.VehicleOwnershipName, mo => mo.MapFrom(x => x.VehicleOwnership.VehicleOwnershipType))
                .ForMember(dest => dest.TrailerLicenseOwnershipName, mo => mo.MapFrom(x => x.TrailerLicenseOwner.LicenseOwnerName))
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser == null ? string.Empty : x.LastUpdatedByUser.GetFullName()))
                .AfterMap<TrailerModelMappingAction>();

            // When this map is applied to an existing entity, the ignored navigation properties
            // keep their current values. The ignored creation and last-update user ids and
            // CreatedOn also keep theirs, so values posted from the model cannot overwrite them.
            this.CreateMap<TrailerModel, Trailer>()
                .ForMember(dest => dest.OwnerCompany, mo => mo.Ignore())
                .ForMember(dest => dest.Brand, mo => mo.Ignore())
                .ForMember(dest => dest.TrailerType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportDestination, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleOwnership, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleValueCurrency, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.TrailerLicenseOwner, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleBrandModel, mo => mo.Ignore());
        }
        
    }
}
