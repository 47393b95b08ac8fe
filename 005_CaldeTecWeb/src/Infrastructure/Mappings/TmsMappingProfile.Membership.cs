/*
 * Registers AutoMapper maps in both directions between the membership package and user credit
 * transaction entities and their web models. Entity-to-model maps flatten related users, currency
 * and package into display strings and render timestamps as text. Model-to-entity maps ignore
 * audit, navigation, approval and deletion members, so mapping posted model data onto an existing
 * entity leaves those values untouched.
 */
using System.Web.Mvc;
using AutoMapper;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Membership;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Being protected virtual, a derived profile can override this to change how package maps
        /// are registered.
        /// </summary>
        protected virtual void CreateMembershipPackageMaps()
        {
            // Lookup lists, locales and the formatted price are ignored here, so member mapping
            // leaves them unset. The after-map action runs once member mapping finishes. Dates get
            // two forms: "G" is the culture's general date with long time, and "s" is sortable
            // yyyy-MM-ddTHH:mm:ss. A null UpdatedOn yields empty strings for both of its fields.
            CreateMap<MembershipPackage, MembershipPackageModel>()
            .ForMember(dest => dest.AvailableCurrencies, mo => mo.Ignore())
            .ForMember(dest => dest.Locales, mo => mo.Ignore())

            .ForMember(dest => dest.FormattedPackagePrice, mo => mo.Ignore())
            .ForMember(dest => dest.PriceCurrencyCode, mo => mo.MapFrom(x => x.PriceCurrency.CurrencyCode))
            .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
            .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
            .ForMember(dest => dest.CreatedOnFormatted, mo => mo.MapFrom(x => x.CreatedOn.ToString("G")))
            .ForMember(dest => dest.CreatedOnRelativeFormat, mo => mo.MapFrom(x => x.CreatedOn.ToString("s")))
            .ForMember(dest => dest.UpdatedOnFormatted, mo => mo.MapFrom(x => x.UpdatedOn != null ? x.UpdatedOn.Value.ToString("G") : ""))
            .ForMember(dest => dest.UpdatedOnRelativeFormat, mo => mo.MapFrom(x => x.UpdatedOn != null ? x.UpdatedOn.Value.ToString("s") : ""))

            .AfterMap<MembershipPackageModelMappingAction>();

            // Currency, creator, updater and both timestamps are ignored so the model cannot
            // overwrite them. Only the remaining same-named members are copied.
            CreateMap<MembershipPackageModel, MembershipPackage>()
            .ForMember(dest => dest.PriceCurrency, mo => mo.Ignore())
            .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
            .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
            .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
            .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
            .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
            .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
            ;

        }
        protected virtual void CreateUserCreditTransactionMaps()
        {
            // UserFullName and ListUserFullName both come from the same user's full name. The
            // formatted price, formatted credits and currency list are ignored and left for the
            // after-map action or the caller.
            CreateMap<UserCreditTransaction, UserCreditTransactionModel>()
            .ForMember(dest => dest.AvailableCurrencies, mo => mo.Ignore())
            .ForMember(dest => dest.FormattedPricePaid, mo => mo.Ignore())
            .ForMember(dest => dest.FormattedCredits, mo => mo.Ignore())
            .ForMember(dest => dest.UserFullName, mo => mo.MapFrom(x => x.User.GetFullName()))
            .ForMember(dest => dest.GrantedByUserFullName, mo => mo.MapFrom(x => x.GrantedByUser.GetFullName()))
            .ForMember(dest => dest.PackageName, mo => mo.MapFrom(x => x.Package.PackageName))
            .ForMember(dest => dest.PriceCurrencyCode, mo => mo.MapFrom(x => x.PriceCurrency.CurrencyCode))
            .ForMember(dest => dest.ApprovedByUserFullName, mo => mo.MapFrom(x => x.ApprovedByUser.GetFullName()))
            .ForMember(dest => dest.CreatedOnFormatted, mo => mo.MapFrom(x => x.CreatedOn.ToString("G")))
            .ForMember(dest => dest.CreatedOnRelativeFormat, mo => mo.MapFrom(x => x.CreatedOn.ToString("s")))
            .ForMember(dest => dest.ListUserFullName, mo => mo.MapFrom(x => x.User.GetFullName()))

            .AfterMap<UserCreditTransactionMappingAction>();

            // Approval, deletion, granting-user and creation fields are ignored, so a posted model
            // cannot set them. Those values can only change through code outside this map.
            CreateMap<UserCreditTransactionModel, UserCreditTransaction>()
            .ForMember(dest => dest.User, mo => mo.Ignore())
            .ForMember(dest => dest.Package, mo => mo.Ignore())
            .ForMember(dest => dest.PriceCurrency, mo => mo.Ignore())
            .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
            .ForMember(dest => dest.GrantedByUserId, mo => mo.Ignore())
            .ForMember(dest => dest.GrantedByUser, mo => mo.Ignore())
            .ForMember(dest => dest.IsApproved, mo => mo.Ignore())
            .ForMember(dest => dest.ApprovedByUserId, mo => mo.Ignore())
            .ForMember(dest => dest.ApprovedByUser, mo => mo.Ignore())
            .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
            .ForMember(dest => dest.DeletedByUserId, mo => mo.Ignore())
            .ForMember(dest => dest.DeletedByUser, mo => mo.Ignore())
            ;

        }
    }
}
