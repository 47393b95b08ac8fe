/*
 * Defines AutoMapper maps in both directions between lookup and reference-data domain entities and
 * their web view models, as one part of a partial profile. Each protected virtual method registers
 * one entity-to-model and one model-to-entity pair, so a derived profile can override a single
 * pair. Entity-to-model maps mostly ignore IsEditable, which leaves it at the model's default for
 * the caller to set. Model-to-entity maps ignore navigation properties, join collections and some
 * bookkeeping fields, so mapping a posted model onto an existing entity changes only its plain
 * scalar members.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Services.Directory;
using System;
using System.Linq;



namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        protected virtual void CreateUserRoleMaps()
        {
            // UserRolePermissionMappingModel is ignored, so the returned model carries no
            // permission mapping data and that part must be filled separately.
            CreateMap<UserRole, Models.UserManagement.UserRoleModel>()
                .ForMember(dest => dest.UserRolePermissionMappingModel, mo => mo.Ignore());

            // Permissions, owning company id and company navigation are ignored, so mapping a
            // model onto an existing role keeps its permission records and company assignment
            // unchanged.
            CreateMap<Models.UserManagement.UserRoleModel, UserRole>()
                .ForMember(dest => dest.PermissionRecords, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyId, mo => mo.Ignore())
                .ForMember(dest => dest.Company, mo => mo.Ignore());
        }

        protected virtual void CreateCompanyCategoryMaps()
        {
            // Ids and display strings are flattened from the join rows. For example, two join rows
            // for roles named Admin and Driver give UserRoleIds of both ids and UserRoleNames
            // "Admin, Driver". The name and license-code strings dereference each row's
            // navigation, so those must be loaded.
            CreateMap<CompanyCategory, Models.Companies.CompanyCategoryModel>()
                .ForMember(dest => dest.AvailableUserRoles, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportationLicenses, mo => mo.Ignore())
                .ForMember(dest => dest.UserRoleIds, 
                    src => src.MapFrom(x => x.CompanyCategoryUserRoles.Select(y => y.UserRoleId).ToArray()))
                .ForMember(dest => dest.UserRoleNames, 
                    src => src.MapFrom(x => string.Join(", ", x.CompanyCategoryUserRoles.Select(y => y.UserRole.Name).ToList())))
                .ForMember(dest => dest.TransportationLicenseIds, 
                    src => src.MapFrom(x => x.CompanyCategoryTransportationLicenses.Select(y => y.TransportationLicenseId).ToArray()))
                .ForMember(dest => dest.TransportationLicenseInfos, 
                    src => src.MapFrom(x => string.Join(", ", x.CompanyCategoryTransportationLicenses.Select(y => $"{y.TransportationLicense.LicenseCode}").ToList())));
            ;

            // Join collections are ignored on the way back, so the posted UserRoleIds and
            // TransportationLicenseIds are not applied here and the role and license links have to
            // be updated from them separately.
            CreateMap<Models.Companies.CompanyCategoryModel, CompanyCategory>()
                .ForMember(dest => dest.CompanyCategoryUserRoles, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyCategoryTransportationLicenses, mo => mo.Ignore())
                ;
        }


        protected virtual void CreateTransportationLicenseMaps()
        {
            // ReverseMap builds the opposite map with the same by-name member matching and no
            // ignored members, so every matching property is copied both ways.
            CreateMap<TransportationLicense, Models.Transport.TransportationLicenseModel>().ReverseMap();
        }

        protected virtual void CreateTransportOrderStatusMaps()
        {
            // The same pattern repeats for each status and type lookup below: IsEditable is
            // ignored going to the model, and the reverse map copies the matching members by name.
            CreateMap<TransportOrderStatus, Models.TransportOrders.TransportOrderStatusModel>()
                .ForMember(dest => dest.IsEditable, mo => mo.Ignore());

            CreateMap<Models.TransportOrders.TransportOrderStatusModel, TransportOrderStatus>();
        }

        protected virtual void CreateTransportRequestBiddingStatusMaps()
        {
            CreateMap<TransportRequestBiddingStatus, Models.TransportRequestBiddings.TransportRequestBiddingStatusModel>()
                .ForMember(dest => dest.IsEditable, mo => mo.Ignore());

            CreateMap<Models.TransportRequestBiddings.TransportRequestBiddingStatusModel, TransportRequestBiddingStatus>();
        }

        protected virtual void CreateTransportRequestDestinationTypeMaps()
        {
            CreateMap<TransportRequestDestinationType, Models.TransportRequestDestinations.TransportRequestDestinationTypeModel>()
                .ForMember(dest => dest.IsEditable, mo => mo.Ignore());

            CreateMap<Models.TransportRequestDestinations.TransportRequestDestinationTypeModel, TransportRequestDestinationType>();
        }

        protected virtual void CreateTransportRequestStatusMaps()
        {
            CreateMap<TransportRequestStatus, Models.TransportRequests.TransportRequestStatusModel>()
                .ForMember(dest => dest.IsEditable, mo => mo.Ignore());

            CreateMap<Models.TransportRequests.TransportRequestStatusModel, TransportRequestStatus>();
        }

        protected virtual void CreateTransportStatusMaps()
        {
            CreateMap<TransportStatus, Models.Transport.TransportStatusModel>()
                .ForMember(dest => dest.IsEditable, mo => mo.Ignore());

            CreateMap<Models.Transport.TransportStatusModel, TransportStatus>();
        }

        protected virtual void CreateTransportVehicleBoxTypeMaps()
        {
            CreateMap<TransportVehicleBoxType, Models.TransportVehicles.TransportVehicleBoxTypeModel>()
                .ForMember(dest => dest.IsEditable, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleTypeName, mo => mo.MapFrom(x => x.TransportVehicleType.VehicleTypeDescription));


            // IsDeleted and the vehicle type navigation are not taken from the model, so mapping
            // onto an existing entity keeps its deletion flag and related type object.
            CreateMap<Models.TransportVehicles.TransportVehicleBoxTypeModel, TransportVehicleBoxType>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleType, mo => mo.Ignore());
        }

        protected virtual void CreateTransportVehicleTypeMaps()
        {
            CreateMap<TransportVehicleType, Models.TransportVehicles.TransportVehicleTypeModel>()
                .ForMember(dest => dest.IsEditable, mo => mo.Ignore());

            // Ignoring the box-type collection keeps a posted vehicle type from replacing or
            // clearing its existing box types.
            CreateMap<Models.TransportVehicles.TransportVehicleTypeModel, TransportVehicleType>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleBoxTypes, mo => mo.Ignore());
        }

        protected virtual void CreateUnitOfMeasureMaps()
        {
            CreateMap<UnitOfMeasure, Models.Directory.UnitOfMeasureModel>().ReverseMap();
        }

        protected virtual void CreateVehicleBrandMaps()
        {
            // NumberOfModels is the count of the brand's model collection, so a brand with three
            // loaded models shows 3.
            CreateMap<VehicleBrand, Models.Vehicles.VehicleBrandItemModel>()
                .ForMember(dest => dest.IsEditable, mo => mo.Ignore())
                .ForMember(dest => dest.NumberOfModels, mo => mo.MapFrom(x => x.VehicleBrandModels.Count));

            // RecordUpdateDate and the child model collection are ignored, so the model cannot
            // overwrite the stored update date or the brand's models.
            CreateMap<Models.Vehicles.VehicleBrandItemModel, VehicleBrand>()
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleBrandModels, mo => mo.Ignore());

        }


        protected virtual void CreateVehicleBrandModelMaps()
        {
            CreateMap<VehicleBrandModel, Models.Vehicles.VehicleBrandModelModel>()
                .ForMember(dest => dest.IsEditable, mo => mo.Ignore());

            // The parent brand navigation is ignored along with RecordUpdateDate, so mapping onto
            // an existing entity leaves the loaded brand object and stored date in place.
            CreateMap<Models.Vehicles.VehicleBrandModelModel, VehicleBrandModel>()
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
                .ForMember(dest => dest.VehicleBrand, mo => mo.Ignore());

        }
    }
}
