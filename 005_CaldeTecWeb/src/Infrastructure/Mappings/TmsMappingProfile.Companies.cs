/*
 * Sets up AutoMapper maps in both directions between the Company entity and the web CompanyModel,
 * as one part of TmsMappingProfile. Going from entity to model, members with matching names are
 * copied by convention. The category, country, city and town are flattened into name strings, and
 * the category is also nested as its own model. Lists of options, formatted values, credentials
 * and counts are left unset, and CompanyModelMappingAction runs on each result. Going from model
 * to entity, scalar values are copied back, but navigation properties, collections, the
 * registering user, the update date and the UETDS password are left alone.
 * CompanyEntityMappingAction then runs on the result.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Common;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Media;
using CaldeTec.Services.Users;
using CaldeTec.Services.Vehicles;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Membership;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Models.Vehicles;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    //company mappings
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Registers both maps. Because the method is protected virtual, a derived profile can
        /// override it to replace them. Each Ignore stops AutoMapper's configuration validation
        /// from reporting that member as unmapped, and it keeps the member's existing value. So
        /// when a model is mapped onto a loaded Company, that company's relations and UetdsPassword
        /// stay as they were. The country, city, town and category name mappings check for null
        /// first, so a company without a town gets a null TownName. The AfterMap actions run only
        /// after every member has been assigned.
        /// </summary>
        protected virtual void CreateCompanyMaps()
        {
            //company to company model
            CreateMap<Company, CompanyModel>()
                .ForMember(dest => dest.AvailableCompanyCategories, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCountries, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCities, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTowns, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableVehicleAssignmentAuthorizationOptions, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyTransportationLicensesModel, mo => mo.Ignore())
                .ForMember(dest => dest.PictureUrl, mo => mo.Ignore())
                .ForMember(dest => dest.SpecialTransportServiceFeeFormatted, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyStatusName, mo => mo.Ignore())
                .ForMember(dest => dest.PendingLicenseCount, mo => mo.Ignore())
                .ForMember(dest => dest.TemplateFileId, mo => mo.Ignore())
                .ForMember(dest => dest.RegisteredByUserModel, mo => mo.Ignore())
                .ForMember(dest => dest.NewCompanyTransportationLicenseModel, mo => mo.Ignore())
                .ForMember(dest => dest.NewUserCreditTransactionModel, mo => mo.Ignore())
                .ForMember(dest => dest.UetdsPassword, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyCategoryName, mo => mo.MapFrom(x => x.CompanyCategory != null ? x.CompanyCategory.CategoryName : null))
                .ForMember(dest => dest.RegisteredByUserFullname, mo => mo.MapFrom(x => x.RegisteredByUser.GetFullName()))
                .ForMember(dest => dest.CountryName, mo => mo.MapFrom(x => x.Country != null ? x.Country.CountryName : null))
                .ForMember(dest => dest.CityName, mo => mo.MapFrom(x => x.City != null ? x.City.CityName : null))
                .ForMember(dest => dest.TownName, mo => mo.MapFrom(x => x.Town != null ? x.Town.TownName : null))
                .ForMember(dest => dest.CompanyCategoryModel, mo => mo.MapFrom(x => x.CompanyCategory))
                .ForMember(dest => dest.ShellUserID, mo => mo.Ignore())
                .ForMember(dest => dest.ShellPassword, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyCode, mo => mo.Ignore())
                .ForMember(m => m.BranchCode, mo => mo.Ignore())
                .AfterMap<CompanyModelMappingAction>();

            //company model to company
            CreateMap<CompanyModel, Company>()
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
                .ForMember(dest => dest.RegisteredByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.RegisteredByUser, mo => mo.Ignore())
                .ForMember(dest => dest.AuthorizedLoadDestinationId, mo => mo.Ignore())
                .ForMember(dest => dest.Picture, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyCategory, mo => mo.Ignore())
                .ForMember(dest => dest.Country, mo => mo.Ignore())
                .ForMember(dest => dest.City, mo => mo.Ignore())
                .ForMember(dest => dest.Town, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyTransportationLicenses, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyBlackLists, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyUsers, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyUserRoles, mo => mo.Ignore())
                .ForMember(dest => dest.UetdsPassword, mo => mo.Ignore())
                .AfterMap<CompanyEntityMappingAction>();
        }
    }
}
