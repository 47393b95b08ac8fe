/*
 * Registers AutoMapper maps in both directions between BonusStation records and BonusStationModel
 * forms, as one part of a partial mapping profile. Going out, each linked record is flattened into
 * a display name and the dropdown lists are left for the caller to fill. Coming back, the map
 * ignores every linked object, the status flags and the audit fields, so only the plain values
 * posted by the form reach the record. The two maps are meant to be used as a pair: a record shown
 * and then saved keeps whatever the reverse map does not touch.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Web.Models.Materials;
using CaldeTec.Web.Models.Payments;
using CaldeTec.Web.Models.Regions;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.Users;
using CaldeTec.Web.Models.Waybills;
namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// AutoMapper mapping registrations
    /// </summary>
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// The method is protected and virtual, so a derived profile can override it to change or
        /// drop these two registrations. The maps exist only if this method runs while the profile
        /// is being configured. Any member not listed here is mapped by AutoMapper's name
        /// convention, for example a property with the same name on both types.
        /// </summary>
        protected virtual void CreateBonusStationMaps()
        {
            // Record-to-form map. The Available* dropdown lists are ignored because they are not
            // stored on the record and must be filled separately before the view is shown. Each
            // display name falls back to null when its linked record is not loaded or absent, so a
            // missing Customer gives a null CustomerName rather than an exception.
            this.CreateMap<BonusStation, BonusStationModel>()
                .ForMember(dest => dest.AvailableCustomers, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableRegions, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableLoadingTransportDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableVehicleTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCategories, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableUnloadingTransportDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableMaterialGroups, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableMaterialProductGroups, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransferTypes, mo => mo.Ignore())
                .ForMember(dest => dest.CustomerName, mo => mo.MapFrom(src => src.Customer != null ? src.Customer.CustomerName : null))
                .ForMember(dest => dest.RegionName, mo => mo.MapFrom(src => src.Region != null ? src.Region.Name : null))
                .ForMember(dest => dest.LoadingTransportDestinationName, mo => mo.MapFrom(src => src.LoadingTransportDestination != null ? src.LoadingTransportDestination.DestinationName : null))
                .ForMember(dest => dest.TransportVehicleTypeName, mo => mo.MapFrom(src => src.TransportVehicleType != null ? src.TransportVehicleType.VehicleTypeDescription : null))
                .ForMember(dest => dest.TransportVehicleCategoryName, mo => mo.MapFrom(src => src.TransportVehicleCategory != null ? src.TransportVehicleCategory.CategoryDescription : null))
                .ForMember(dest => dest.UnLoadingTransportDestinationName, mo => mo.MapFrom(src => src.UnLoadingTransportDestination != null ? src.UnLoadingTransportDestination.DestinationName : null))
                .ForMember(dest => dest.MaterialGroupName, mo => mo.MapFrom(src => src.MaterialGroup != null ? src.MaterialGroup.MaterialGroupDescription : null))
                .ForMember(dest => dest.MaterialProductGroupName, mo => mo.MapFrom(src => src.MaterialProductGroup != null ? src.MaterialProductGroup.ProductGroupName : null))
                .ForMember(dest => dest.TransferTypeName, mo => mo.MapFrom(src => src.TransferType != null ? src.TransferType.TransferTypeName : null))
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(src => src.CreatedUser != null ? src.CreatedUser.GetFullName() : null))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(src => src.LastUpdatedByUser != null ? src.LastUpdatedByUser.GetFullName() : null));

            // Form-to-record map. Ignore also marks each member as deliberately unmapped for
            // AutoMapper's configuration validation. With Map(model, existingStation), ignored
            // members keep their current values, so a posted form cannot change IsActive,
            // IsDeleted, the creation details or the last-update details. With
            // Map<BonusStation>(model), the same members are left at their type defaults and must
            // be set before saving. The linked objects are ignored so that no partly filled
            // Customer, Region or similar object is built from the form; the links have to be
            // resolved separately.
            this.CreateMap<BonusStationModel, BonusStation>()
                .ForMember(dest => dest.IsActive, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.Customer, mo => mo.Ignore())
                .ForMember(dest => dest.Region, mo => mo.Ignore())
                .ForMember(dest => dest.LoadingTransportDestination, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleCategory, mo => mo.Ignore())
                .ForMember(dest => dest.UnLoadingTransportDestination, mo => mo.Ignore())
                .ForMember(dest => dest.MaterialGroup, mo => mo.Ignore())
                .ForMember(dest => dest.MaterialProductGroup, mo => mo.Ignore())
                .ForMember(dest => dest.TransferType, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUser, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
    }
}
