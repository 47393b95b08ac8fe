/*
 * Defines AutoMapper maps in both directions between region and trailer type entities and their
 * web models. The entity-to-model maps flatten related data, such as country, city and town names
 * and user full names from GetFullName, into plain strings. The model-to-entity maps skip
 * navigation properties, audit timestamps, user ids and the deletion flag. Those members therefore
 * come only from the entity side.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Regions;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Regions;
using CaldeTec.Web.Models.TrailerTypes;
using CaldeTec.Web.Models.Users;


namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        protected virtual void CreateRegionMaps()
        {
            // Ignoring the Available* members keeps AutoMapper's configuration validation from
            // reporting them as unmapped. They stay unset after mapping. CreatedOn and UpdatedOn
            // are renamed here into RecordAddedDate and RecordUpdateDate.
            CreateMap<Region, RegionModel>()
                .ForMember(dest => dest.AvailableCountries, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCities, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTowns, mo => mo.Ignore())
                .ForMember(dest => dest.CountryName, mo => mo.MapFrom(x=>x.Country.CountryName))
                .ForMember(dest => dest.CityName, mo => mo.MapFrom(x=>x.City.CityName))
                .ForMember(dest => dest.TownName, mo => mo.MapFrom(x=>x.Town.TownName))
                .ForMember(dest => dest.RecordAddedDate, mo => mo.MapFrom(x=>x.CreatedOn))
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.MapFrom(x=>x.UpdatedOn))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x=>x.User.GetFullName()));
            // When mapping onto an existing Region, ignored members keep the values the entity
            // already has. When mapping to a new instance they stay at their defaults. Either way,
            // audit fields, owner and related objects are never taken from the posted model.
            CreateMap<RegionModel, Region>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.User, mo => mo.Ignore())
                .ForMember(dest => dest.Country, mo => mo.Ignore())
                .ForMember(dest => dest.City, mo => mo.Ignore())
                .ForMember(dest => dest.Town, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore());
        }
        
        protected virtual void CreateTrailerTypeMaps()
        {
            // ListModel is not filled from the entity. Both user navigations are reduced to
            // full-name strings for display.
            CreateMap<TrailerType, TrailerTypeModel>()
                .ForMember(dest => dest.ListModel, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x=>x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x=>x.LastUpdatedByUser.GetFullName()));
            // Only the trailer type's own data is copied back. Creation and update timestamps,
            // user ids and user navigations are left as the entity holds them.
            CreateMap<TrailerTypeModel, TrailerType>()
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
    }
}
