/*
 * Defines the AutoMapper maps between the material product group entity and its web model, in both
 * directions. The entity-to-model map flattens related records into display text, such as the
 * material group description, load type name, unit of measure name and the full names of the
 * creating and last updating users. The model-to-entity map copies only foreign key ids and
 * editable fields, and ignores the soft-delete flag, timestamps and user audit members.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Materials;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        #region MaterialProductGroup
        /// <summary>
        /// Virtual, so a derived profile can override it to change or add to how these two types
        /// are mapped.
        /// </summary>
        protected virtual void CreateMaterialProductGroupMaps()
        {
            // Display fields are read through navigation properties (MaterialGroup, UETDSLoadType,
            // UnitOfMeasure and the two user references), so they only carry real text when those
            // related entities are loaded on the source.
            CreateMap<MaterialProductGroup, MaterialProductGroupModel>()
                .ForMember(dest => dest.MaterialGroupDescription, mo => mo.MapFrom(x => x.MaterialGroup.MaterialGroupDescription))
                .ForMember(dest => dest.ProductGroupName, mo => mo.MapFrom(x => x.ProductGroupName))
                .ForMember(dest => dest.UETDSLoadType, mo => mo.MapFrom(x => x.UETDSLoadType.LoadTypeName))
                .ForMember(dest => dest.UETDSTransportType, mo => mo.MapFrom(x => x.UETDSTransportType))
                .ForMember(dest => dest.UETDSTransportType, mo => mo.MapFrom(x => x.UETDSTransportType))
                .ForMember(dest => dest.UETDSQuantityPerPallet, mo => mo.MapFrom(x => x.UETDSQuantityPerPallet))
                .ForMember(dest => dest.UnitOfMeasureId, mo => mo.MapFrom(x => x.UnitOfMeasureId))
                .ForMember(dest => dest.UnitOfMeasure, mo => mo.MapFrom(x => x.UnitOfMeasure.MeasureName))
                .ForMember(dest => dest.UETDSUNNumber, mo => mo.MapFrom(x => x.UETDSUNNumber))
                .ForMember(dest => dest.UETDSUNCarryType, mo => mo.MapFrom(x => x.UETDSUNCarryType))

                .ForMember(dest => dest.IsDeleted, mo => mo.MapFrom(x => x.IsDeleted))

                .ForMember(dest => dest.CreatedOn, mo => mo.MapFrom(x => x.CreatedOn))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.CreadtedByUser.GetFullName()))

                .ForMember(dest => dest.UpdatedOn, mo => mo.MapFrom(x => x.UpdatedOn))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()));


            // Relations are set by id only, never through navigation objects. When mapping onto an
            // existing entity, the ignored members keep their current values, so an edit form
            // cannot change audit data or the deletion flag.
            CreateMap<MaterialProductGroupModel, MaterialProductGroup>()
                .ForMember(dest => dest.MaterialGroupId, mo => mo.MapFrom(x => x.MaterialGroupId))
                .ForMember(dest => dest.ProductGroupName, mo => mo.MapFrom(x => x.ProductGroupName))
                .ForMember(dest => dest.UETDSLoadTypeId, mo => mo.MapFrom(x => x.UETDSLoadTypeId))
                .ForMember(dest => dest.UETDSTransportType, mo => mo.MapFrom(x => x.UETDSTransportType))
                .ForMember(dest => dest.UETDSQuantityPerPallet, mo => mo.MapFrom(x => x.UETDSQuantityPerPallet))
                .ForMember(dest => dest.UnitOfMeasureId, mo => mo.MapFrom(x => x.UnitOfMeasureId))
                .ForMember(dest => dest.UETDSUNNumber, mo => mo.MapFrom(x => x.UETDSUNNumber))
                .ForMember(dest => dest.UETDSUNCarryType, mo => mo.MapFrom(x => x.UETDSUNCarryType))
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreadtedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
        #endregion
    }
}
