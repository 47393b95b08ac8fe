/*
 * Builds the AutoMapper maps in both directions between a stored transport request destination
 * material and its screen model, as one part of a partial mapping profile. The entity-to-model map
 * flattens related records (material and its group, customer, loading and sub loading type,
 * transport type, product group, adding user) into ids and display names. The model-to-entity map
 * copies only matching scalar values back, so the row id, navigation properties and audit fields
 * are left as they are on the target entity.
 */
using AutoMapper;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Web.Models.TransportRequestDestinations;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Registers both maps; being protected virtual, a derived profile can override it to
        /// change them. In the entity-to-model map, UnloadingTransportDestinationId is also left
        /// unmapped, so it keeps the model's default until a caller sets it. AddedByUserFullName
        /// joins the adding user's first and last name with a single space. MaterialGroupId and
        /// MaterialGroupName are read through the material, not from the entity itself.
        /// </summary>
        protected virtual void CreateTransportRequestDestinationMaterialMaps()
        {
            // Entity to screen model. The Available* lists are ignored so configuration validation
            // passes; the mapper never fills them. Combined labels are built here, e.g. loading
            // type "Pallet" with sub type "Half" gives LoadingTypeInfo "Pallet - Half", and
            // TransportTypeInfo is the transport type name.
            CreateMap<TransportRequestDestinationMaterial, TransportRequestDestinationMaterialModel>()
                .ForMember(dest => dest.AvailableMaterialGroups, mc => mc.Ignore())
                .ForMember(dest => dest.AvailableMaterials, mc => mc.Ignore())
                .ForMember(dest => dest.AvailableCustomers, mc => mc.Ignore())
                .ForMember(dest => dest.AvailableCustomerTransportDestinations, mc => mc.Ignore())
                .ForMember(dest => dest.AvailableLoadingTypes, mc => mc.Ignore())
                .ForMember(dest => dest.AvailableSubLoadingTypeModels, mc => mc.Ignore())
                .ForMember(dest => dest.AvailableTransportTypes, mc => mc.Ignore())
                .ForMember(dest => dest.AvailableMaterialProductGroups, mc => mc.Ignore())
                .ForMember(dest => dest.AvailableUnloadingTransportDestinations, mc => mc.Ignore())
                .ForMember(dest => dest.UnloadingTransportDestinationId, mc => mc.Ignore())
                .ForMember(dest => dest.LoadingTypeInfo, mc => mc.MapFrom(src => src.LoadingType.Description + " - " + src.SubLoadingType.Description))
                .ForMember(dest => dest.TransportTypeInfo, mc => mc.MapFrom(src => src.TransportType.TransportTypeName))
                .ForMember(dest => dest.MaterialGroupId, mc => mc.MapFrom(src => src.Material.MaterialGroupId))
                .ForMember(dest => dest.MaterialGroupName, mc => mc.MapFrom(src => src.Material.MaterialGroup.MaterialGroupDescription))
                .ForMember(dest => dest.MaterialName, mc => mc.MapFrom(src => src.Material.MaterialDescription))
                .ForMember(dest => dest.CustomerName, mc => mc.MapFrom(src => src.Customer.CustomerName))
                .ForMember(dest => dest.LoadingTypeName, mc => mc.MapFrom(src => src.LoadingType.Description))
                .ForMember(dest => dest.SubLoadingTypeName, mc => mc.MapFrom(src => src.SubLoadingType.Description))
                .ForMember(dest => dest.AddedByUserFullName, mc => mc.MapFrom(src => src.AddedByUser.FirstName + " " + src.AddedByUser.LastName))
                .ForMember(dest => dest.TransportTypeName, mc => mc.MapFrom(src => src.TransportType.TransportTypeName))
                .ForMember(dest => dest.MaterialProductGroupInfo, mc => mc.MapFrom(src => src.MaterialProductGroup.ProductGroupName));
            // Model back to entity. The ignored members are the entity's own
            // LoadingTransportRequestDestinationMaterialId, every navigation property, IsDeleted,
            // AddedByUserId and the added and updated dates. This means mapping a posted model
            // onto an already loaded entity cannot overwrite them. Foreign key ids and other
            // scalars whose names match are copied by convention.
            CreateMap<TransportRequestDestinationMaterialModel, TransportRequestDestinationMaterial>()
                .ForMember(dest => dest.LoadingTransportRequestDestinationMaterialId, mc => mc.Ignore())
                .ForMember(dest => dest.TransportRequestDestination, mc => mc.Ignore())
                .ForMember(dest => dest.MaterialProductGroup, mc => mc.Ignore())
                .ForMember(dest => dest.Material, mc => mc.Ignore())
                .ForMember(dest => dest.Customer, mc => mc.Ignore())
                .ForMember(dest => dest.CustomerTransportDestination, mc => mc.Ignore())
                .ForMember(dest => dest.LoadingType, mc => mc.Ignore())
                .ForMember(dest => dest.SubLoadingType, mc => mc.Ignore())
                .ForMember(dest => dest.IsDeleted, mc => mc.Ignore())
                .ForMember(dest => dest.AddedByUserId, mc => mc.Ignore())
                .ForMember(dest => dest.AddedByUser, mc => mc.Ignore())
                .ForMember(dest => dest.RecordAddedDate, mc => mc.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mc => mc.Ignore())
                .ForMember(dest => dest.TransportType, mc => mc.Ignore())
                .ForMember(dest => dest.MaterialProductGroup, mc => mc.Ignore());
        }
    }
}
