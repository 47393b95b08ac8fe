/*
 * Two methods register AutoMapper maps in both directions, one pair for freight prices and one for
 * vehicle ownership types. Each entity-to-model map flattens linked records into display text,
 * such as user full names from GetFullName. Each model-to-entity map ignores navigation and audit
 * members, so the form model only carries user-editable values back. The methods only register
 * maps, and nothing is converted until a mapper built from this profile runs.
 */
using AutoMapper;
using System.Web;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Services.Users;


namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        #region Methods

        #region FreighPrice

        /// <summary>
        /// Create a mapping configuration for FreightPrice
        /// </summary>
        protected virtual void CreateFreightPriceMaps()
        {
            // The Available lists are ignored so they stay empty for the caller to fill with
            // choices. Audit fields on the model are also ignored and keep their defaults. Vehicle
            // type, destination and user names are read through the entity's navigation
            // properties, so those must be loaded for the names to appear.
            CreateMap<FreightPrice, FreightPriceModel>()
            .ForMember(dest => dest.AvailableCurrencies, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableTransportDestinations, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableVehicleTypes, mo => mo.Ignore())
            .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
            .ForMember(dest => dest.RecordAddedDate, mo => mo.Ignore())
            .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
            .ForMember(dest => dest.TransportVehicleTypeName, mo => mo.MapFrom(x => x.TransportVehicleType.VehicleTypeDescription))
            .ForMember(dest => dest.TransportDestinationName, mo => mo.MapFrom(x => x.TransportDestination.DestinationName))
            .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
            .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))

            ;

            // Navigation properties, the deletion flag and creation and update stamps are ignored.
            // When a model is mapped onto an existing entity, these keep their stored values. On a
            // new entity they stay at defaults for other code to set.
            CreateMap<FreightPriceModel, FreightPrice>()
                .ForMember(dest => dest.Currency, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportDestination, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
        #endregion

        #endregion

        #region TransportVehicleOwnershipType
        /// <summary>
        /// Create a mapping configuration for TransportVehicleOwnershipType
        /// </summary>
        protected virtual void CreateTransportVehicleOwnershipTypeMaps()
        {
            // Only the two user names need explicit rules, and every other model member is matched
            // to the entity by name.
            CreateMap<TransportVehicleOwnershipType, TransportVehicleOwnershipTypeModel>()
            .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
            .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()));


            // As with freight prices, the deletion flag, audit stamps and user links are ignored,
            // so mapping a posted model cannot overwrite them.
            CreateMap<TransportVehicleOwnershipTypeModel, TransportVehicleOwnershipType>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedDate, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        #endregion
    }
}
