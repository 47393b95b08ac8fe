/*
 * Registers AutoMapper maps between domain entities and web models for vehicle clearance balance
 * details, company API records and drivers. Entity-to-model maps flatten related objects such as
 * users, companies, formula parameters and destinations into plain name fields. List-of-options
 * properties are ignored, so they stay at the model's default. Model-to-entity maps ignore audit
 * columns and navigation properties, so form data cannot overwrite them.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.UserManagement;


namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        protected virtual void CreateTransportVehicleClearanceBalanceDetailMaps()
        {
            // One-way map with no reverse. The flattened names read through navigation properties,
            // so those related entities must be loaded for the names to be filled. The after-map
            // action runs once the member values are copied.
            CreateMap<TransportVehicleClearanceBalanceDetail, TransportVehicleClearanceBalanceDetailModel>()
                .ForMember(dest => dest.AvailableClearanceBalances, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableFormulaParameters, mo => mo.Ignore())
                .ForMember(dest => dest.AvailablePromotions, mo => mo.Ignore())
                .ForMember(dest => dest.FormulaParameterName,
                    mo => mo.MapFrom(x => x.FormulaParameter.FormulaParameterName))
                .ForMember(dest => dest.CreatedByUserFullName, mo =>
                    mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.UpdatedByUserFullName, mo =>
                    mo.MapFrom(x => x.UpdatedByUser.GetFullName()))
                .ForMember(dest => dest.TransportDestinationName, mo =>
                    mo.MapFrom(x => x.TransportDestination.DestinationName))
                .AfterMap<TransportVehicleClearanceBalanceDetailModelMapping>();
        }

        protected virtual void CreateCompanyApiMaps()
        {
            // CompanyName comes from the related Company, and the two user names come from the
            // creating and last-updating users.
            CreateMap<CompanyApi, CompanyApiModel>()
                    .ForMember(dest => dest.AvailableCompanies, mo => mo.Ignore())
                    .ForMember(dest => dest.CompanyName, mo => mo.MapFrom(x => x.Company.CompanyName))
                    .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                    .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()));

            // Ignoring IsDeleted and the audit fields means mapping an edited model onto a loaded
            // entity keeps its deletion flag and its creation and update history. All other
            // members map by matching names.
            CreateMap<CompanyApiModel, CompanyApi>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        protected virtual void CreateDriverMaps()
        {

            // Personal details live on the linked User rather than on Driver, so each one is
            // pulled through that navigation property. GenderName gets no value here;
            // DriverUserModelMappingAction runs after the member mapping.
            CreateMap<Driver, DriverUserModel>()
                .ForMember(dest => dest.GenderName, mo => mo.Ignore())
                .ForMember(dest => dest.IDNumber, mo => mo.MapFrom(x => x.User.IDNumber))
                .ForMember(dest => dest.FirstName, mo => mo.MapFrom(x => x.User.FirstName))
                .ForMember(dest => dest.LastName, mo => mo.MapFrom(x => x.User.LastName))
                .ForMember(dest => dest.MobilePhone, mo => mo.MapFrom(x => x.User.MobilePhone))
                .ForMember(dest => dest.Email, mo => mo.MapFrom(x => x.User.Email))
                .ForMember(dest => dest.Address1, mo => mo.MapFrom(x => x.User.Address1))
                .AfterMap<DriverUserModelMappingAction>();

            // User and Gender are ignored, so this map writes none of the model's personal details
            // back to the linked user. Those must be saved by separate code.
            CreateMap<DriverUserModel, Driver>()
              .ForMember(dest => dest.Gender, mo => mo.Ignore())
              .ForMember(dest => dest.User, mo => mo.Ignore())
              .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
              .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
              .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
              .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
              .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
              .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
    }
}
