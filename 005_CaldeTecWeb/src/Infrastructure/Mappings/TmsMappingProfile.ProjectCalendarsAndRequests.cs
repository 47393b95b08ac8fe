/*
 * Registers AutoMapper maps in both directions between stored entities and form models for project
 * calendars, transport vehicles, transport requests, their destinations and their destination
 * materials. The entity-to-model maps add display text, such as user full names and combined
 * material labels, and drop child records flagged IsDeleted. The model-to-entity maps exclude
 * keys, navigation properties and status fields, so mapping a posted form onto a stored entity
 * changes only its own editable values. The methods only call CreateMap, so the maps exist only
 * once the methods run while the profile is built. The destination map converts materials through
 * ToModel, so it depends on the material map being registered too.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.ProjectCalendars;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services;
using CaldeTec.Services.Customers;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.ProjectCalendars;
using CaldeTec.Web.Models.TransportRequestDestinations;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.Users;
using CaldeTec.Web.Models.Vehicles;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        #region User

        #endregion

        #region ProjectCalendar

        /// <summary>
        /// Registers the calendar maps. Only the entity-to-model side fills the added-by and
        /// edited-by names.
        /// </summary>
        protected void ProjectCalendarMappings()
        {
            // The names come from GetFullName on the loaded user objects, evaluated each time a
            // calendar is mapped.
            CreateMap<ProjectCalendar, ProjectCalendarModel>()
                .ForMember(k => k.AddedByUserName, opt => opt.MapFrom(x => x.AddedByUser.GetFullName()))
                .ForMember(k => k.EditedByUserName, opt => opt.MapFrom(x => x.EditedByUser.GetFullName()))
                .IgnoreEntityAudit();

            // The key and the user navigation properties are ignored. Mapping a form onto a stored
            // calendar cannot change its Id or which users added or edited it.
            CreateMap<ProjectCalendarModel, ProjectCalendar>()
                .ForMember(k => k.Id, opt => opt.Ignore())
                .ForMember(k => k.AddedByUser, opt => opt.Ignore())
                .ForMember(k => k.EditedByUser, opt => opt.Ignore())
                .IgnoreEntityAudit();
        }

        #endregion

        #region TransportVehicle

        /// <summary>
        /// Registers the vehicle maps. Besides the lookups, the reverse side ignores Id and the
        /// destination and daily out-of-service collections, so a form never replaces those rows or
        /// the key.
        /// </summary>
        protected void TransportVehicleMappings()
        {
            // CheckRoofBoltMessage is produced by the entity's GetCheckRoofBoltMessage each time a
            // vehicle is mapped, so it reflects the entity at that moment.
            CreateMap<TransportVehicle, TransportVehicleModel>()
                .ForMember(k => k.AddedByUserName, opt => opt.MapFrom(x => x.AddedByUser.GetFullName()))
                .ForMember(k => k.EditedByUserName, opt => opt.MapFrom(x => x.EditedByUser.GetFullName()))
                .ForMember(k => k.CheckRoofBoltMessage, opt => opt.MapFrom(x => x.GetCheckRoofBoltMessage()))

                .IgnoreEntityAudit();

            // Lookup navigation properties are ignored. Only the vehicle's own fields come from
            // the form, and a form cannot replace the related objects.
            CreateMap<TransportVehicleModel, TransportVehicle>()
                .ForMember(k => k.Id, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleDestinations, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleStatus, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleDailyOutOfServices, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleCategory, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleLicenseOwner, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleFuelType, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleOwnershipType, opt => opt.Ignore())
                .ForMember(k => k.VehicleOwnershipType, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleOwnershipType, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleTollType, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleClass, opt => opt.Ignore())
                .ForMember(k => k.VehicleBrand, opt => opt.Ignore())
                .ForMember(k => k.VehicleBrandModel, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleTillType, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleClimateType, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleLiftType, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleLicenseOwner, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleLicenseOwner, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleLicenseOwner, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleLicenseOwner, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleInsuranceCompany, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleInsuranceCompany, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleInsuranceCompany, opt => opt.Ignore())
                .ForMember(k => k.TransportVehicleInsuranceCompany, opt => opt.Ignore())
                .IgnoreEntityAudit();
        }

        #endregion

        #region Transport Request

        /// <summary>
        /// Registers the request maps. DeletedByUserName is the only user name with a null guard,
        /// so a request nobody deleted gets an empty string. On the way back, TimesID is converted
        /// with an explicit int cast.
        /// </summary>
        protected void TransportRequestMappings()
        {
            // Destinations flagged IsDeleted are left out of the form. A stored request whose
            // destinations are all deleted shows an empty list, not a null one.
            CreateMap<TransportRequest, TransportRequestModel>()
                .ForMember(k => k.AddedByUserName, opt => opt.MapFrom(x => x.AddedByUser.GetFullName()))
                .ForMember(k => k.EditedByUserName, opt => opt.MapFrom(x => x.EditedByUser.GetFullName()))
                .ForMember(k => k.ApprovedByUserName, opt => opt.MapFrom(x => x.ApprovedByUser.GetFullName()))
                .ForMember(k => k.CancelledByUserName, opt => opt.MapFrom(x => x.CancelledByUser.GetFullName()))
                .ForMember(k => k.DeletedByUserName, opt => opt.MapFrom(x => x.DeletedByUser != null ? x.DeletedByUser.GetFullName() : string.Empty))
                .ForMember(k => k.TransportRequestDestinations, opt => opt.MapFrom(x => x.TransportRequestDestinations.Where(y => !y.IsDeleted)))
                .IgnoreEntityAudit();

            // This direction ignores the destination collection and the approval, cancellation and
            // status fields. Mapping a form onto a stored request keeps those stored values, and
            // destination rows must be saved on their own.
            CreateMap<TransportRequestModel, TransportRequest>()
                .ForMember(k => k.EditedOnDate, opt => opt.Ignore())
                .ForMember(k => k.ApprovedByUser, opt => opt.Ignore())
                .ForMember(k => k.ApprovedOnDate, opt => opt.Ignore())
                .ForMember(k => k.CancelledByUser, opt => opt.Ignore())
                .ForMember(k => k.Customer, opt => opt.Ignore())
                .ForMember(k => k.Project, opt => opt.Ignore())
                .ForMember(k => k.IsIndirectRelation, opt => opt.Ignore())
                .ForMember(k => k.RequestStatusInbound, opt => opt.Ignore())
                .ForMember(k => k.RequestStatusOutbound, opt => opt.Ignore())
                .ForMember(k => k.IsTransportRequestOrderCustomer, opt => opt.Ignore())
                .ForMember(k => k.TimesID, opt => opt.MapFrom(x => (int)x.TimesID))
                .ForMember(k => k.CancelledOnDate, opt => opt.Ignore())
                .ForMember(k => k.TransportRequestDestinations, opt => opt.Ignore())
                .ForMember(k => k.IsProduction, opt => opt.Ignore())
                .IgnoreEntityAudit();
        }

        #endregion

        #region Transport Request Destination



        /// <summary>
        /// Registers the destination maps. The outgoing map configures only the materials member,
        /// so every other destination member is copied by matching name, and neither direction
        /// calls IgnoreEntityAudit.
        /// </summary>
        protected void TransportRequestDestinationMappings()
        {
            // Only materials not flagged IsDeleted reach the form. Each one is converted through
            // ToModel, so the material map registered below must exist before any destination is
            // mapped.
            CreateMap<TransportRequestDestination, TransportRequestDestinationModel>()
                .ForMember(k => k.TransportRequestDestinationMaterials, opt => opt.MapFrom(x => x.TransportRequestDestinationMaterials.Where(y => !y.IsDeleted).Select(y => y.ToModel<TransportRequestDestinationMaterial, TransportRequestDestinationMaterialModel>())));

            // No members are excluded here. Every destination member whose name matches is copied
            // from the form.
            CreateMap<TransportRequestDestinationModel, TransportRequestDestination>();
        }

        #endregion

        #region Transport Request Destination Material

        /// <summary>
        /// Registers the material maps that the destination map above relies on through ToModel.
        /// </summary>
        protected void TransportRequestDestinationMaterialMappings()
        {
            // Labels join a description and a code. A group "Gravel" with code "G1" becomes
            // "Gravel (G1)", while a blank or whitespace code gives just "Gravel"; material names
            // follow the same rule with MaterialNumber. A missing customer, sub-loading type or
            // product group gives empty text. The select lists and region fields are not mapped,
            // so they keep the model's defaults.
            CreateMap<TransportRequestDestinationMaterial, TransportRequestDestinationMaterialModel>()
                .ForMember(k => k.MaterialGroupId, opt => opt.MapFrom(x => x.Material.MaterialGroupId))
                .ForMember(k => k.MaterialGroupName, opt => opt.MapFrom(x => $"{x.Material.MaterialGroup.MaterialGroupDescription}{((!string.IsNullOrWhiteSpace(x.Material.MaterialGroup.MaterialGroupCode) ? $" ({x.Material.MaterialGroup.MaterialGroupCode})" : ""))}"))
                .ForMember(k => k.MaterialName, opt => opt.MapFrom(x => $"{x.Material.MaterialDescription}{((!string.IsNullOrWhiteSpace(x.Material.MaterialNumber) ? $" ({x.Material.MaterialNumber})" : ""))}"))
                .ForMember(k => k.CustomerName, opt => opt.MapFrom(x => x.Customer != null ? x.Customer.CustomerName : ""))
                .ForMember(k => k.LoadingTypeName, opt => opt.MapFrom(x => x.LoadingType.Description))
                .ForMember(k => k.SubLoadingTypeName, opt => opt.MapFrom(x => x.SubLoadingType != null ? x.SubLoadingType.Description : ""))
                .ForMember(k => k.AddedByUserName, opt => opt.MapFrom(x => x.AddedByUser.GetFullName()))
                .ForMember(k => k.TransportTypeName, opt => opt.MapFrom(x => x.TransportType.TransportTypeName))
                .ForMember(k => k.ProductGroupName, opt => opt.MapFrom(x => x.MaterialProductGroup != null ? x.MaterialProductGroup.ProductGroupName : string.Empty))
                .ForMember(k => k.RegionName, opt => opt.Ignore())
                .ForMember(k => k.MaterialGroupList, opt => opt.Ignore())
                .ForMember(k => k.MaterialList, opt => opt.Ignore())
                .ForMember(k => k.LoadingList, opt => opt.Ignore())
                .ForMember(k => k.SubLoadingList, opt => opt.Ignore())
                .ForMember(k => k.CustomerList, opt => opt.Ignore())
                .ForMember(k => k.TransportTypeList, opt => opt.Ignore())
                .ForMember(k => k.TransportTypeSelectList, opt => opt.Ignore())
                .ForMember(k => k.ProductionPlanInactiveMaterialList, opt => opt.Ignore())
                .ForMember(k => k.ProductGroupList, opt => opt.Ignore())
                .ForMember(k => k.RegionId, opt => opt.Ignore())
                .ForMember(k => k.RegionCode, opt => opt.Ignore())
                .IgnoreEntityAudit();

            // RegionId is ignored when saving as well, so region values never pass through these
            // maps in either direction.
            CreateMap<TransportRequestDestinationMaterialModel, TransportRequestDestinationMaterial>()
                .ForMember(k => k.RegionId, opt => opt.Ignore());
        }

        #endregion
    }
}
