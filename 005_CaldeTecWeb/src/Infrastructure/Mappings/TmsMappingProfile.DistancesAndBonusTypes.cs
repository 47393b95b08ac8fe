/*
 * Sets up AutoMapper maps in both directions between transport-destination distance entities and
 * their view models, and between bonus types and their models. Maps from entity to model flatten
 * related records into display strings. Maps from model to entity skip navigation properties and
 * audit fields, so mapping a submitted model onto an existing entity leaves those members as they
 * were.
 */
using AutoMapper;
using System.Web;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Models.Common;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Users;

using CaldeTec.Web.Models.Payments;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Reports;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Virtual so a derived profile can replace or extend these maps. Members not named here
        /// are matched by AutoMapper's name conventions.
        /// </summary>
        protected virtual void CreateTransportDestinationDistanceMaps()
        {
            // The selectable lists and the begin and end info members are ignored, so this map
            // leaves them unset. The registered after-map action runs once the member mapping is
            // done.
            var mappingExpression = CreateMap<TransportDestinationDistance, TransportDestinationDistanceModel>()
                .ForMember(dest => dest.AvailableBeginTransportDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableEndTransportDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableDistanceProviders, mo => mo.Ignore())
                .ForMember(dest => dest.BeginTransportDestinationInfo, mo => mo.Ignore())
                .ForMember(dest => dest.EndTransportDestinationInfo, mo => mo.Ignore())
                .ForMember(dest => dest.DistanceProviderName, mo => mo.MapFrom(x => x.TransportDestinationDistanceProvider.ProviderName))
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
                .AfterMap<TransportDestinationDistanceModelMappingAction>();


            // Begin and end destinations and the provider are ignored as objects. Only members
            // matched by name, such as foreign-key ids where the names match, are copied from the
            // model.
            CreateMap<TransportDestinationDistanceModel, TransportDestinationDistance>()
                .ForMember(dest => dest.BeginTransportDestination, mo => mo.Ignore())
                .ForMember(dest => dest.EndTransportDestination, mo => mo.Ignore())
                .ForMember(dest => dest.TransportDestinationDistanceProvider, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
        protected virtual void CreateBonusTypeMaps()
        {
            // The creating user is converted to a nested user model, not flattened to a name.
            CreateMap<BonusType, BonusTypeModel>().ForMember(dest => dest.CreatedUser, mo => mo.MapFrom(x => x.CreatedUser.ToModel<User, UserModel>()));

            // The deleted flag, the timestamps, the creator and the bonus details are ignored, so
            // a posted model cannot change them.
            CreateMap<BonusTypeModel, BonusType>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUser, mo => mo.Ignore())
                .ForMember(dest => dest.BonusDetails, mo => mo.Ignore());

        }



    }
}
