/*
 * Registers AutoMapper maps in both directions between entities and view models for message
 * recipients, message attachments and transport request watch lists. Entity-to-model maps flatten
 * related records into display strings such as names and localized labels. Model-to-entity maps
 * ignore navigation properties and some key, ownership and audit fields, so those members are
 * never filled from the model and must be set by the calling code.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.UserMessages;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Users;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile
    {
        protected virtual void CreateUserMessageRecipientMaps()
        {
            // The profile image members get no value from this map, and the full name is built by
            // GetFullName on the linked receiver user.
            CreateMap<UserMessageRecipient, UserMessageRecipientModel>()
                .ForMember(dest => dest.ReceiverUserHasProfileImage, mo => mo.Ignore())
                .ForMember(dest => dest.ReceiverUserProfileImageOrLetter, mo => mo.Ignore())
                .ForMember(dest => dest.ReceiverUserFullName, mo =>
                {
                    mo.MapFrom(x => x.ReceiverUser.GetFullName());
                });

            // UserMessage and ReceiverUser are ignored, so mapping a model back never replaces the
            // related records.
            CreateMap<UserMessageRecipientModel, UserMessageRecipient>()
                .ForMember(dest => dest.UserMessage, mo => mo.Ignore())
                .ForMember(dest => dest.ReceiverUser, mo => mo.Ignore());
        }

        protected virtual void CreateUserMessageAttachmentMaps()
        {
            // DocumentExtension is read from the linked document. DocumentUrl and iconPath are
            // ignored during member mapping, so any value they get is set afterwards, such as by
            // the after-map action, which runs once all members are mapped.
            CreateMap<UserMessageAttachment, UserMessageAttachmentModel>()
                .ForMember(dest => dest.DocumentUrl, mo => mo.Ignore())
                .ForMember(dest => dest.iconPath, mo => mo.Ignore())
                .ForMember(dest => dest.DocumentExtension, mo =>
                {
                    mo.MapFrom(x => x.Document.FileExtension);
                })
                .AfterMap<UserMessageAttachmentModelMappingAction>();

            // The message and document links are left untouched, so only the plain values on the
            // model reach the attachment entity.
            CreateMap<UserMessageAttachmentModel, UserMessageAttachment>()
                .ForMember(dest => dest.UserMessage, mo => mo.Ignore())
                .ForMember(dest => dest.Document, mo => mo.Ignore());
        }
        protected virtual void CreateTransportRequestWatchListMaps()
        {
            // The Available lists get nothing from the entity and keep whatever the model holds.
            // Each name below comes from a related record, and countries, cities, towns and
            // vehicle types go through GetLocalized rather than the raw property.
            CreateMap<TransportRequestWatchList, TransportRequestWatchListModel>()
                .ForMember(dest => dest.AvailableTransportRequestOwnerCompanies, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableLoadingCountries, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableLoadingCities, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableLoadingTowns, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleTypes, mo => mo.Ignore())

                .ForMember(dest => dest.CompanyName, mo =>
                {
                    mo.MapFrom(x => x.Company.CompanyName);
                })
                .ForMember(dest => dest.TransportRequestOwnerCompanyName, mo =>
                {
                    mo.MapFrom(x => x.TransportRequestOwnerCompany.CompanyName);
                })
                .ForMember(dest => dest.LoadingCountryName, mo =>
                {
                    mo.MapFrom(x => x.LoadingCountry.GetLocalized(y => y.CountryName));
                })
                .ForMember(dest => dest.LoadingCityName, mo =>
                {
                    mo.MapFrom(x => x.LoadingCity.GetLocalized(y => y.CityName));
                })
                .ForMember(dest => dest.LoadingTownName, mo =>
                {
                    mo.MapFrom(x => x.LoadingTown.GetLocalized(y => y.TownName));
                })
                .ForMember(dest => dest.TransportVehicleTypeName, mo =>
                {
                    mo.MapFrom(x => x.TransportVehicleType.GetLocalized(y => y.VehicleTypeDescription));
                })
                .ForMember(dest => dest.AddedByUserFullName, mo =>
                {
                    mo.MapFrom(x => x.AddedByUser.GetFullName());
                });

            // CompanyId, AddedByUserId, IsDeleted and RecordUpdateDate are ignored, so posted
            // model data cannot change the owner, author, deletion flag or update stamp. On an
            // existing entity they keep their current values; on a new one they stay at their
            // defaults until the caller sets them.
            CreateMap<TransportRequestWatchListModel, TransportRequestWatchList>()
                .ForMember(dest => dest.TransportRequestOwnerCompany, mo => mo.Ignore())
                .ForMember(dest => dest.LoadingCountry, mo => mo.Ignore())
                .ForMember(dest => dest.LoadingCity, mo => mo.Ignore())
                .ForMember(dest => dest.LoadingTown, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleType, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyId, mo => mo.Ignore())
                .ForMember(dest => dest.Company, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore());
        }
    }
}
