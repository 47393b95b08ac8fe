/*
 * Registers AutoMapper maps in both directions between banks and their view model. Outbound, it
 * adds the country name, the updater's name, a live account count and two renderings of the update
 * date. Inbound, it leaves collections, soft-delete and audit members untouched.
 */
using CaldeTec.Core.Domain.BankAccounts;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.BankAccounts;
using AutoMapper;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile 
    {
        protected virtual void CreateBankMaps()
        {
            CreateMap<Bank, BankModel>()
                .ForMember(dest => dest.AvailableOperatingCountries, mo => mo.Ignore())
                .ForMember(dest => dest.OperatingCountryName, mo => mo.MapFrom(x => x.OperatingCountry.CountryName))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
                .ForMember(dest => dest.BankAccountCount, mo => mo.MapFrom(x => x.BankAccounts.Count(y => !y.IsDeleted)))
                .ForMember(dest => dest.RecordUpdateDateFormatted, mo => mo.MapFrom(x => x.RecordUpdateDate.ToString("G")))
                .ForMember(dest => dest.RecordUpdateDateRelativeFormat, mo => mo.MapFrom(x => x.RecordUpdateDate.ToString("s")));

            // Accounts, the country reference, the deleted flag and audit stamps are ignored, so
            // an edit cannot overwrite them from form data.
            CreateMap<BankModel, Bank>()
                .ForMember(dest => dest.BankAccounts, mo => mo.Ignore())
                .ForMember(dest => dest.OperatingCountry, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
    }
}
