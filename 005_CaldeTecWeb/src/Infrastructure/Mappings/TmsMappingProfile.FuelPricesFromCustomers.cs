/*
 * Defines AutoMapper maps in both directions between a customer fuel price entity and its web
 * model. Toward the model, related records are flattened into display names, and the selection
 * lists are left for the caller to fill. Toward the entity, only editable values are copied. The
 * deletion flag, navigation objects and audit fields are skipped.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Fuel;
using CaldeTec.Web.Models.TransportDestinations;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    /// <summary>
    /// Represents AutoMapper configuration for TMS models
    /// </summary>
    public partial class TmsMappingProfile : Profile
    {

        #region Methods

        /// <summary>
        /// Virtual, so a derived profile can override these maps.
        /// </summary>
        protected virtual void CreateFuelPriceFromCustomerMaps()
        {
            // Company, destination and customer names, plus the full names of the creating and
            // updating users, are read through the entity's navigation properties, so those
            // related objects must be loaded first.
            CreateMap<FuelPriceFromCustomer, FuelPriceFromCustomerModel>()
                .ForMember(dest => dest.AvailableCompanies, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCustomers, mo => mo.Ignore())

                .ForMember(dest => dest.CompanyName, mo => mo.MapFrom(x => x.Company.CompanyName))
                .ForMember(dest => dest.TransportDestinationName, mo => mo.MapFrom(x => x.TransportDestination.DestinationName))
                .ForMember(dest => dest.CustomerName, mo => mo.MapFrom(x => x.Customer.CustomerName))

                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()));

            // Ignored members keep their current values when mapping onto an existing entity, or
            // their defaults on a new one.
            CreateMap<FuelPriceFromCustomerModel, FuelPriceFromCustomer>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.Company, mo => mo.Ignore())
                .ForMember(dest => dest.Customer, mo => mo.Ignore())
                .ForMember(dest => dest.TransportDestination, mo => mo.Ignore())

                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())

                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        #endregion
    }
}
