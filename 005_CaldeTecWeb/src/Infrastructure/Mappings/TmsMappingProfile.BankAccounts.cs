/*
 * Defines AutoMapper maps between the bank account domain entity and its view model in both
 * directions. The entity-to-model direction flattens the bank, branch country, city and town
 * names, the last updater's full name and the update date. The model-to-entity direction copies
 * the remaining matching members but leaves navigation properties and audit fields alone.
 */
namespace CaldeTec.Web.Infrastructure.Mappings
{
    using AutoMapper;
    using CaldeTec.Services.Users;

    /// <summary>
    /// Domain entities to viewmodels and vice versa.
    /// </summary>
    public partial class TmsMappingProfile : Profile
    {
        #region Utilities  
        /// <summary>
        /// Because it is virtual, a derived profile can override it to change or extend these maps.
        /// </summary>
        protected virtual void CreateBankAccountMaps()
        {
            // The Available* lists are not filled by mapping. "G" gives culture-dependent general
            // date and long time text, while "s" gives sortable text in the form
            // yyyy-MM-ddTHH:mm:ss.
            CreateMap<Core.Domain.BankAccounts.BankAccount, Models.BankAccounts.BankAccountModel>()
                .ForMember(dest => dest.AvailableBanks, mo => mo.Ignore()) 
                .ForMember(dest => dest.AvailableBankBranchCountries, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableBankBranchCities, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableBankBranchTowns, mo => mo.Ignore())
                .ForMember(dest => dest.BankName, mo => mo.MapFrom(x => x.Bank.BankName))
                .ForMember(dest => dest.BankBranchCountryName, mo => mo.MapFrom(x => x.BankBranchCountry.CountryName))
                .ForMember(dest => dest.BankBranchCityName, mo => mo.MapFrom(x => x.BankBranchCity.CityName))
                .ForMember(dest => dest.BankBranchTownName, mo => mo.MapFrom(x => x.BankBranchTown.TownName))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
                .ForMember(dest => dest.RecordUpdateDateFormatted, mo => mo.MapFrom(x => x.RecordUpdateDate.ToString("G")))
                .ForMember(dest => dest.RecordUpdateDateRelativeFormat, mo => mo.MapFrom(x => x.RecordUpdateDate.ToString("s")))
                ;
            // Ignored members keep whatever value the destination already had, so posted model
            // data cannot overwrite the related entities, the deletion flag or the update audit
            // fields.
            CreateMap<Models.BankAccounts.BankAccountModel, Core.Domain.BankAccounts.BankAccount>()
                .ForMember(dest => dest.Bank, mo => mo.Ignore())
                .ForMember(dest => dest.BankBranchCountry, mo => mo.Ignore())
                .ForMember(dest => dest.BankBranchCity, mo => mo.Ignore())
                .ForMember(dest => dest.BankBranchTown, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
        #endregion
    }
}
