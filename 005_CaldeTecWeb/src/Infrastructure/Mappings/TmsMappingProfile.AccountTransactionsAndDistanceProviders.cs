/*
 * Registers AutoMapper maps between current-account transaction entities, distance-provider
 * entities and their web models, as one part of a partial mapping profile. Each method only adds
 * maps when it is called. Nested user, account and type objects are converted inside MapFrom
 * through ToModel extension calls.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Accounting;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.UserManagement;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        #region Utilities

        #region AccountTransaction

        protected virtual void CreateAccountTransactionTypeMaps()
        {
            // The nested CreatedUser goes through ToModel rather than through a separate map.
            CreateMap<CurrentAccountTransactionType, CurrentAccountTransactionTypeModel>()
                .ForMember(dest => dest.CreatedUser, mo => mo.MapFrom(x => x.CreatedUser.ToModel()));
        }

        protected virtual void CreateAccountTransactionMaps()
        {
            // TypeName and TransportOrderNumber copy single fields from navigation properties.
            // TransportOrder is handed to AutoMapper as a whole, so it relies on a map for that
            // type. CustomProperties is ignored, so it keeps the model's default value.
            CreateMap<CurrentAccountTransaction, CurrentAccountTransactionModel>()
                .ForMember(dest => dest.TypeName, mo => mo.MapFrom(x => x.Type.Name))
                .ForMember(dest => dest.TransportOrderNumber, mo => mo.MapFrom(x => x.TransportOrder.TransportOrderNumber))
                .ForMember(dest => dest.CreatedUser, mo => mo.MapFrom(x => x.CreatedUser.ToModel()))
                .ForMember(dest => dest.CurrentAccount, mo => mo.MapFrom(x => x.CurrentAccount.ToModel()))
                .ForMember(dest => dest.CustomProperties, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrder, mo => mo.MapFrom(x => x.TransportOrder))
                .ForMember(dest => dest.Type, mo => mo.MapFrom(x => x.Type.ToModel()));
        }
        #endregion

        #region TransportDestinationDistanceProvider

        protected virtual void CreateTransportDestinationDistanceProviderMaps()
        {
             // For a provider that has never been updated, LastUpdatedByUser is null and
             // LastUpdatedByUserFullName becomes an empty string. ListModel is left unset.
             CreateMap<TransportDestinationDistanceProvider, TransportDestinationDistanceProviderModel>()
                .ForMember(dest => dest.ListModel, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x=> x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x=> x.LastUpdatedByUser != null ? x.LastUpdatedByUser.GetFullName() : ""));

             // The model-to-entity map skips every creation and update stamp and user. Mapping a
             // posted model onto an existing entity therefore keeps those values unchanged.
             CreateMap<TransportDestinationDistanceProviderModel, TransportDestinationDistanceProvider>()
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
        #endregion

        #endregion
    }
}
