/*
 * Sets up two-way AutoMapper maps between the customer and formula domain entities and their web
 * models, as one part of a partial profile. In the entity-to-model direction, related names are
 * flattened into plain strings, and lookup lists and other derived fields are skipped. In the
 * model-to-entity direction, navigation properties, audit fields and the soft-delete flag are
 * skipped, so posted model data cannot set them. The formula maps also run an after-map action
 * type once member mapping finishes.
 */
using AutoMapper;
using AutoMapper.Configuration;
using CaldeTec.Services.Users;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// AutoMapper profile
    /// </summary>
    public partial class TmsMappingProfile : Profile
    {
        #region Utilities

        /// <summary>
        /// Create customer maps
        /// </summary>
        protected virtual void CreateCustomerMaps()
        {
            // The Available* lookup lists are ignored, so the mapper leaves them at their
            // defaults. The country, city and town names and the adder's full name are read
            // through navigation properties, so those navigations must be populated on the entity
            // for the names to be filled.
            CreateMap<Core.Domain.Customers.Customer, Models.Customers.CustomerModel>()
                .ForMember(dest => dest.AvailableCountries, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCities, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTowns, mo => mo.Ignore())
                .ForMember(dest => dest.CountryName, mo => mo.MapFrom(x => x.Country.CountryName))
                .ForMember(dest => dest.CityName, mo => mo.MapFrom(x => x.City.CityName))
                .ForMember(dest => dest.TownName, mo => mo.MapFrom(x => x.Town.TownName))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser.GetFullName()));
            // When mapping onto an existing entity, the ignored members keep their stored values.
            // This means a posted model cannot change who added the customer, its deletion flag or
            // its record dates, and cannot replace the related objects.
            CreateMap<Models.Customers.CustomerModel, Core.Domain.Customers.Customer>()
                .ForMember(dest => dest.Country, mo => mo.Ignore())
                .ForMember(dest => dest.City, mo => mo.Ignore())
                .ForMember(dest => dest.Town, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.RecordAddedDate, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore());
        }

        /// <summary>
        /// Create formula maps
        /// </summary>
        protected virtual void CreateFormulaMaps()
        {
            // The parameter and operator model lists, the region and destination fields and the
            // last updater's name are ignored. FormulaModelMappingAction runs after all other
            // members are mapped.
            CreateMap<Core.Domain.Formulas.Formula, Models.Formulas.FormulaModel>()
                .ForMember(dest => dest.AvailableTransportDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableRegions, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleTypes, mo => mo.Ignore())

                .ForMember(dest => dest.FormulaParameterModels, mo => mo.Ignore())
                .ForMember(dest => dest.FormulaMathOperatorModels, mo => mo.Ignore())

                .ForMember(dest => dest.TransportDestinationInfo, mo => mo.Ignore())
                .ForMember(dest => dest.RegionName, mo => mo.Ignore())
                .ForMember(dest => dest.RegionId, mo => mo.Ignore())
                .ForMember(dest => dest.FormulaParameterIds, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleTypeName, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.Ignore())
                .AfterMap<FormulaModelMappingAction>();

            // Creation and update stamps, user references and the FormulaParameterMappings
            // collection are ignored, so the mapper never overwrites them.
            // FormulaEntityMappingAction runs once member mapping is complete.
            CreateMap<Models.Formulas.FormulaModel, Core.Domain.Formulas.Formula>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.TransportDestination, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleType, mo => mo.Ignore())
                .ForMember(dest => dest.FormulaParameterMappings, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore())
                .AfterMap<FormulaEntityMappingAction>();
        }
        #endregion
    }
}
