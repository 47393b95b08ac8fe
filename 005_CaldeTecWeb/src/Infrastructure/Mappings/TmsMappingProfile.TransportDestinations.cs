/*
 * Builds two-way AutoMapper maps between the TransportDestination entity and its web model. Entity
 * to model flattens the related company, customer, country, city, town, destination type and
 * adding user into display strings, leaves the option lists and region fields empty, then runs
 * TransportDestinationModelMappingAction. Model to entity copies plain fields but skips navigation
 * objects, audit dates, ownership and the deleted flag, so those must be set by the caller.
 */
#region

using AutoMapper;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Services.Regions;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.TransportDestinations;
using System.Web.Mvc;

#endregion

namespace CaldeTec.Web.Infrastructure.Mappings;

public partial class TmsMappingProfile : Profile
{
  /// <summary>
  /// Registers both maps. Because it is virtual, a derived profile can override it and replace
  /// them. The name lookups use expression MapFrom, which AutoMapper evaluates null-safely, so a
  /// missing Country gives a null CountryName instead of an exception.
  /// </summary>
  protected virtual void CreateTransportDestinationMaps()
  {
    //Transport Destination
    CreateMap<TransportDestination, TransportDestinationModel>()
    .ForMember(dest => dest.AvailableCountries, mo => mo.Ignore())
    .ForMember(dest => dest.AvailableCities, mo => mo.Ignore())
    .ForMember(dest => dest.AvailableTowns, mo => mo.Ignore())
    .ForMember(dest => dest.AvailableTransportDestinationTypes, mo => mo.Ignore())
    .ForMember(dest => dest.AvailableRegions, mo => mo.Ignore())
    .ForMember(dest => dest.AvailableCustomers, mo => mo.Ignore())
    .ForMember(dest => dest.AvailableParentTransportDestinations, mo => mo.Ignore())
    .ForMember(dest => dest.RegionIds, mo => mo.Ignore())
    .ForMember(dest => dest.RegionNames, mo => mo.Ignore())
    .ForMember(dest => dest.ParentTransportDestinationInfo, mo => mo.Ignore())
    .ForMember(dest => dest.CompanyName, mo => mo.MapFrom(x => x.Company.CompanyName))
    .ForMember(dest => dest.CustomerName, mo => mo.MapFrom(x => x.Customer.CustomerName))
    .ForMember(dest => dest.CountryName, mo => mo.MapFrom(x => x.Country.CountryName))
    .ForMember(dest => dest.CityName, mo => mo.MapFrom(x => x.City.CityName))
    .ForMember(dest => dest.TownName, mo => mo.MapFrom(x => x.Town.TownName))
    .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser.GetFullName()))
    .ForMember(dest => dest.TransportDestinationTypeName, mo => mo.MapFrom(x => x.TransportDestinationType.DestinationTypeName))
    .AfterMap<TransportDestinationModelMappingAction>();

    // Ignored members are not written. Mapping onto an existing entity keeps their stored values,
    // while a new entity keeps its defaults. Regions are also not built from the model's
    // RegionIds, so region links have to be updated separately.
    CreateMap<TransportDestinationModel, TransportDestination>()
      .ForMember(dest => dest.IntegrationId, mo => mo.Ignore())
      .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
      .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
      .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
      .ForMember(dest => dest.CompanyId, mo => mo.Ignore())
      .ForMember(dest => dest.Company, mo => mo.Ignore())
      .ForMember(dest => dest.Country, mo => mo.Ignore())
      .ForMember(dest => dest.City, mo => mo.Ignore())
      .ForMember(dest => dest.Town, mo => mo.Ignore())
      .ForMember(dest => dest.RecordAddedDate, mo => mo.Ignore())
      .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
      .ForMember(dest => dest.Regions, mo => mo.Ignore())
      .ForMember(dest => dest.TransportDestinationType, mo => mo.Ignore())
      .ForMember(dest => dest.Customer, mo => mo.Ignore())
      .ForMember(dest => dest.ParentTransportDestination, mo => mo.Ignore());


  }
}
