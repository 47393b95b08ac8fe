/*
 * Registers AutoMapper maps in both directions between the transport destination city price entity
 * and its web model. Entity to model flattens the city name, carrier info and the creator's and
 * last updater's full names, and leaves destination info and the formatted price to an after-map
 * action. Model to entity copies only plain fields and never the navigations, audit data or the
 * deletion flag.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Web.Models.Logging;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.Users;
using CaldeTec.Services.Users;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.TransportRequests;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Protected virtual, so a derived profile can override it to replace or extend both maps.
        /// </summary>
        protected virtual void CreateTransportDestinationCityPriceMaps()
        {
            // When LastUpdatedByUserId is null the updater's name becomes an empty string, so the
            // LastUpdatedByUser navigation is not read. The after-map action runs once member
            // mapping is done and fills the two ignored members.
            CreateMap<TransportDestinationCityPrice, TransportDestinationCityPriceModel>()
                .ForMember(dest => dest.TransportDestinationInfo, mo => mo.Ignore())
                .ForMember(dest => dest.PriceFormatted, mo => mo.Ignore())
                .ForMember(dest => dest.CityInfo, mo => { mo.MapFrom(x => x.City.CityName); })
                .ForMember(dest => dest.CarrierInfo, mo => { mo.MapFrom(MapperExtensions.CarrierInfo); })
                .ForMember(dest => dest.CreatedByUserFullName, mo => { mo.MapFrom(x => x.CreatedByUser.GetFullName()); })
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => { mo.MapFrom(x => x.LastUpdatedByUserId.HasValue ? x.LastUpdatedByUser.GetFullName() : ""); })
                .AfterMap<TransportDestinationCityPriceModelMappingAction>();


            // Because these members are ignored, mapping onto an existing entity keeps its stored
            // audit values, deletion flag and navigations. A newly created entity gets type
            // defaults for them until other code sets them.
            CreateMap<TransportDestinationCityPriceModel, TransportDestinationCityPrice>()
                .ForMember(dest => dest.TransportDestination, mo => mo.Ignore())
                .ForMember(dest => dest.City, mo => mo.Ignore())
                .ForMember(dest => dest.CarrierCompany, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
    }
}
