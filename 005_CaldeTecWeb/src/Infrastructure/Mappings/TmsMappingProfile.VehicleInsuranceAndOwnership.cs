/*
 * Registers AutoMapper maps between transport-vehicle domain entities and their web models,
 * covering insurance companies and vehicle ownership statuses. Each method adds one map in each
 * direction. Entity-to-model maps flatten the related user entities into full-name strings through
 * UserExtensions.GetFullName. Model-to-entity maps copy only the editable fields and ignore the
 * audit members. The maps exist only once the profile calls these methods.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Configuration;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Represents Caldetec mapping profile
    /// </summary>
    public partial class TmsMappingProfile : Profile
    {
        #region Transport Vehicle

        /// <summary>
        ///  Create transport vehicle insurance company maps
        /// </summary>
        protected virtual void CreateTransportVehicleInsuranceCompanyMaps()
        {
            // Flattens the AddedByUser and RecordUpdatedByUser navigation entities into display
            // strings, so the model carries names instead of user objects.
            CreateMap<TransportVehicleInsuranceCompany, Models.TransportVehicles.TransportVehicleInsuranceCompanyModel>()
                .ForMember(dest => dest.InsuranceCompanyName, mo => mo.MapFrom(x => x.InsuranceCompanyName))
                .ForMember(dest => dest.IsActive, mo => mo.MapFrom(x => x.IsActive))
                .ForMember(dest => dest.IsDeleted, mo => mo.MapFrom(x => x.IsDeleted))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => UserExtensions.GetFullName( x.AddedByUser)))
                .ForMember(dest => dest.RecordUpdatedByUserFullName, mo => mo.MapFrom(x => UserExtensions.GetFullName( x.RecordUpdatedByUser)));

            // The audit members (creator id, creator entity, added and update dates) are ignored.
            // When a posted model is mapped onto an existing entity, AutoMapper leaves them as
            // stored, so a form cannot overwrite who created the record or when. Marking them
            // ignored also keeps AutoMapper configuration validation from reporting them as
            // unmapped.
            CreateMap<Models.TransportVehicles.TransportVehicleInsuranceCompanyModel,TransportVehicleInsuranceCompany>()
               .ForMember(dest => dest.InsuranceCompanyName, mo => mo.MapFrom(x => x.InsuranceCompanyName))
               .ForMember(dest => dest.IsActive, mo => mo.MapFrom(x => x.IsActive))
               .ForMember(dest => dest.IsDeleted, mo => mo.MapFrom(x => x.IsDeleted))
                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.RecordAddedDate, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore());

        }

        /// <summary>
        ///  Create vehicle ownership maps
        /// </summary>
        protected virtual void CreateVehicleOwnershipMaps()
        {
            // Here the audit navigations are named CreatedByUser and LastUpdatedByUser, yet they
            // feed AddedByUserFullName and LastUpdatedByUserFullName, so the name pairs differ per
            // entity.
            CreateMap<VehicleOwnership, Models.TransportVehicles.VehicleOwnershipStatusesModel>()
                .ForMember(dest => dest.VehicleOwnershipType, mo => mo.MapFrom(x => x.VehicleOwnershipType))
                .ForMember(dest => dest.IsIncludedMonthlyPayment, mo => mo.MapFrom(x => x.IsIncludedMonthlyPayment))
                .ForMember(dest => dest.IsDeleted, mo => mo.MapFrom(x => x.IsDeleted))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => UserExtensions.GetFullName(x.CreatedByUser)))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => UserExtensions.GetFullName(x.LastUpdatedByUser)));

            // Ignores CreatedByUserId, CreatedByUser, CreatedOn and UpdatedOn for the same reason
            // as the insurance-company reverse map. On an existing entity those values survive the
            // update; on a new entity they keep their defaults.
            CreateMap<Models.TransportVehicles.VehicleOwnershipStatusesModel, VehicleOwnership>()
               .ForMember(dest => dest.VehicleOwnershipType, mo => mo.MapFrom(x => x.VehicleOwnershipType))
               .ForMember(dest => dest.IsIncludedMonthlyPayment, mo => mo.MapFrom(x => x.IsIncludedMonthlyPayment))
               .ForMember(dest => dest.IsDeleted, mo => mo.MapFrom(x => x.IsDeleted))
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore());
        }

        #endregion
    }
}
