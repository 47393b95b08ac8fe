/*
 * Maps a vehicle to its edit and list model and maps the posted model back onto the vehicle. In
 * the forward map, the dropdown lists, the selected destinations, the nested user, trailer and
 * account models, and the formatted dates are all left at their defaults. The related records are
 * flattened into display names; only the driver, the adding user and the category fall back to an
 * empty string when missing. The category appears as code, space, parenthesised description: code
 * "A" with description "Small" gives "A ( Small )", unlike the rate card's "A (Small)". The
 * reverse map writes scalar members by name and keeps every navigation, the company, the adding
 * user, the dates and the delete flag. Each direction ends with its own mapping action, which runs
 * after the member maps.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.TransportVehicles;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        #region Methods
        #region TransportVehicle





        /// <summary>
        /// Builds both directions of the vehicle mapping. Every member listed with Ignore is
        /// skipped by AutoMapper, so on a new destination it keeps its default value, and on an
        /// existing destination passed to Map(source, destination) it keeps its current value.
        /// </summary>
        protected virtual void CreateTransportVehicleMaps()
        {
            //TransportVehicle -> TransportVehicleModel
            CreateMap<TransportVehicle, TransportVehicleModel>()
                .ForMember(dest => dest.AvailableTransportDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableOwnershipTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableDrivers, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleBoxTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleStatuses, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleCategories, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleLicenseOwners, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleTillTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleClimateTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleLiftTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTrafficInsuranceLicenceOwners, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableInsuranceLicenceOwners, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCommodityLicenceOwners, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableVehicleInspectionLicenceOwners, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTrafficInsuranceCompanies, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableInsuranceCompanies, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCommodityInsuranceCompanies, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableVehicleInspectionInsuranceCompanies, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleFuelTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableChassisOwnershipTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableAirConOwnershipTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableLiftOwnershipTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTollTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleClasses, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableVehicleBrands, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableVehicleBrandModels, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCurrentAccounts, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTrailers, mo => mo.Ignore())
                .ForMember(dest => dest.SelectedTransportDestinationIds, mo => mo.Ignore())
                .ForMember(dest => dest.SelectedTransportDestinationNames, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleStatusCssClass, mo => mo.Ignore())
                .ForMember(dest => dest.NewDriverUserModel, mo => mo.Ignore())
                .ForMember(dest => dest.DriverUserModel, mo => mo.Ignore())
                .ForMember(dest => dest.TrailerInfoModel, mo => mo.Ignore())
                .ForMember(dest => dest.NewCurrentAccountModel, mo => mo.Ignore())
                .ForMember(dest => dest.CurrentAccountModel, mo => mo.Ignore())
                .ForMember(dest => dest.NewTransportVehicleExpenseModel, mo => mo.Ignore())
                .ForMember(dest => dest.TrailerId, mo => mo.Ignore())
                .ForMember(dest => dest.DriverUserFullName, mo => mo.MapFrom(x => x.DriverUser == null ? string.Empty : x.DriverUser.GetFullName()))
                .ForMember(dest => dest.TransportVehicleTypeName, mo => mo.MapFrom(x => x.TransportVehicleType.VehicleTypeDescription))
                .ForMember(dest => dest.TransportVehicleBoxTypeName, mo => mo.MapFrom(x => x.TransportVehicleBoxType.BoxType))
                .ForMember(dest => dest.VehicleAddedDateFormatted, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleAddedDateRelativeFormat, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser == null ? string.Empty : x.AddedByUser.GetFullName()))
                .ForMember(dest => dest.VehicleOwnershipDescription, mo => mo.MapFrom(x => x.VehicleOwnership.VehicleOwnershipType))
                .ForMember(dest => dest.RecordUpdateDateFormatted, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDateRelativeFormat, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleStatusName, mo => mo.MapFrom(x => x.TransportVehicleStatus.TransportVehicleStatusName))
                .ForMember(dest => dest.ModelAge, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleCategoryInfo, mo => mo.MapFrom(x => x.TransportVehicleCategory == null ? string.Empty : x.TransportVehicleCategory.CategoryCode + " ( " + x.TransportVehicleCategory.CategoryDescription + " )"))
                .ForMember(dest => dest.TransportVehicleLicenseOwnerName, mo => mo.MapFrom(x => x.TransportVehicleLicenseOwner.LicenseOwnerName))
                .ForMember(dest => dest.TransportVehicleFuelTypeName, mo => mo.MapFrom(x => x.TransportVehicleFuelType.FuelName))
                .ForMember(dest => dest.ChassisOwnershipTypeName, mo => mo.MapFrom(x => x.ChassisOwnershipType.OwnershipTypeName))
                .ForMember(dest => dest.AirConOwnershipTypeName, mo => mo.MapFrom(x => x.AirConOwnershipType.OwnershipTypeName))
                .ForMember(dest => dest.LiftOwnershipTypeName, mo => mo.MapFrom(x => x.LiftOwnershipType.OwnershipTypeName))
                .ForMember(dest => dest.TollTypeName, mo => mo.MapFrom(x => x.TransportVehicleTollType.TollTypeName))
                .ForMember(dest => dest.TransportVehicleClassName, mo => mo.MapFrom(x => x.TransportVehicleClass.VehicleClassName))
                .ForMember(dest => dest.VehicleBrandName, mo => mo.MapFrom(x => x.VehicleBrand.BrandName))
                .ForMember(dest => dest.VehicleBrandModelName, mo => mo.MapFrom(x => x.VehicleBrandModel.ModelName))
                .ForMember(dest => dest.TransportVehicleTillTypeName, mo => mo.MapFrom(x => x.TransportVehicleTillType.TillType))
                .ForMember(dest => dest.TransportVehicleClimateTypeName, mo => mo.MapFrom(x => x.TransportVehicleClimateType.ClimateType))
                .ForMember(dest => dest.TransportVehicleLiftTypeName, mo => mo.MapFrom(x => x.TransportVehicleLiftType.LiftType))
                .ForMember(dest => dest.TrafficInsuranceCompanyName, mo => mo.MapFrom(x => x.TrafficInsuranceCompany.InsuranceCompanyName))
                .ForMember(dest => dest.TrafficInsuranceLicenceOwnerName, mo => mo.MapFrom(x => x.TrafficInsuranceLicenceOwner.LicenseOwnerName))
                .ForMember(dest => dest.InsuranceCompanyName, mo => mo.MapFrom(x => x.InsuranceCompany.InsuranceCompanyName))
                .ForMember(dest => dest.InsuranceLicenceOwnerName, mo => mo.MapFrom(x => x.InsuranceLicenceOwner.LicenseOwnerName))
                .ForMember(dest => dest.CommodityInsuranceCompanyName, mo => mo.MapFrom(x => x.CommodityInsuranceCompany.InsuranceCompanyName))
                .ForMember(dest => dest.CommodityLicenceOwnerName, mo => mo.MapFrom(x => x.CommodityLicenceOwner.LicenseOwnerName))
                .ForMember(dest => dest.VehicleInspectionInsuranceCompanyName, mo => mo.MapFrom(x => x.VehicleInspectionInsuranceCompany.InsuranceCompanyName))
                .ForMember(dest => dest.VehicleInspectionLicenceOwnerName, mo => mo.MapFrom(x => x.VehicleInspectionLicenceOwner.LicenseOwnerName))
                .AfterMap<TransportVehicleModelMappingAction>();

            //TransportVehicleModel -> TransportVehicle
            CreateMap<TransportVehicleModel, TransportVehicle>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyId, mo => mo.Ignore())
                .ForMember(dest => dest.Company, mo => mo.Ignore())
                .ForMember(dest => dest.DriverUser, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleBoxType, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleOwnership, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleAddedDate, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleStatus, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleOutOfServiceData, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleCategory, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleLicenseOwner, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleFuelType, mo => mo.Ignore())
                .ForMember(dest => dest.ChassisOwnershipType, mo => mo.Ignore())
                .ForMember(dest => dest.AirConOwnershipType, mo => mo.Ignore())
                .ForMember(dest => dest.LiftOwnershipType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleTollType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleClass, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleBrand, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleBrandModel, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleTillType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleClimateType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleLiftType, mo => mo.Ignore())
                .ForMember(dest => dest.TrafficInsuranceLicenceOwner, mo => mo.Ignore())
                .ForMember(dest => dest.InsuranceLicenceOwner, mo => mo.Ignore())
                .ForMember(dest => dest.CommodityLicenceOwner, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleInspectionLicenceOwner, mo => mo.Ignore())
                .ForMember(dest => dest.TrafficInsuranceCompany, mo => mo.Ignore())
                .ForMember(dest => dest.InsuranceCompany, mo => mo.Ignore())
                .ForMember(dest => dest.CommodityInsuranceCompany, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleInspectionInsuranceCompany, mo => mo.Ignore())
                .AfterMap<TransportVehicleEntityMappingAction>();
            // The company id, the adding user and the added and updated dates are never taken from
            // the posted model, so a form cannot move a vehicle to another company or change who
            // added it or when. TransportVehicleEntityMappingAction runs after every member above
            // is mapped, so it sees the posted ids already copied onto the vehicle.
            ;
        }



        #endregion
        #endregion


    }
}
