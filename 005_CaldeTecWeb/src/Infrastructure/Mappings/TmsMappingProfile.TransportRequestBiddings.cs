/*
 * Registers the two AutoMapper maps between the transport request bidding entity and its view
 * model. Entity to model flattens related entities into display strings, maps the request and
 * status as nested models, and then runs a mapping action. Model to entity copies only the
 * editable values.
 */
using AutoMapper;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.TransportRequestBiddings;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Create transport request bidding maps
        /// </summary>
        protected virtual void CreateTransportRequestBiddingMaps()
        {
            // The ignored members (dropdown lists, formatted amounts, CSS class, document URL,
            // revisable flag) are not set by these member mappings, and AutoMapper's configuration
            // validation skips them. BiddingDateShort comes from ToShortDateString, so it follows
            // the current thread culture. After every member is mapped, AutoMapper runs
            // TransportRequestBiddingModelMappingAction on the source entity and the finished
            // model.
            CreateMap<TransportRequestBidding, TransportRequestBiddingModel>()
                .ForMember(dest => dest.AvailableTransportRequestBiddingTypes, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportRequestBiddingStatuses, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCurrencies, mo => mo.Ignore())

                .ForMember(dest => dest.TransportRequestBiddingTypeName, mo => mo.Ignore())
                .ForMember(dest => dest.StopoverCostFormatted, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestBiddingStatusCssClass, mo => mo.Ignore())
                .ForMember(dest => dest.TotalAccommodationCostFormatted, mo => mo.Ignore())
                .ForMember(dest => dest.GuaranteeRequestCostFormatted, mo => mo.Ignore())
                .ForMember(dest => dest.TotalBiddingAmountFormatted, mo => mo.Ignore())
                .ForMember(dest => dest.DocumentUrl, mo => mo.Ignore())
                .ForMember(dest => dest.IsRevisable, mo => mo.Ignore())

                .ForMember(dest => dest.TransportRequestNumber, mo => mo.MapFrom(x => x.TransportRequest.TransportRequestNumber))
                .ForMember(dest => dest.BiddingCompanyName, mo => mo.MapFrom(x => x.BiddingCompany.CompanyName))
                .ForMember(dest => dest.BiddingUserFullName, mo => mo.MapFrom(x => x.BiddingUser.GetFullName()))
                .ForMember(dest => dest.BiddingDateShort, mo => mo.MapFrom(x => x.BiddingDate.ToShortDateString()))
                .ForMember(dest => dest.TransportRequestBiddingStatusName, mo => mo.MapFrom(x => x.TransportRequestBiddingStatus.BiddingStatusDescription))
                .ForMember(dest => dest.CurrencyName, mo => mo.MapFrom(x => x.Currency.Name))

                .ForMember(dest => dest.TransportRequestModel, mo => mo.MapFrom(x => x.TransportRequest))
                .ForMember(dest => dest.TransportRequestBiddingStatusModel, mo => mo.MapFrom(x => x.TransportRequestBiddingStatus))
                .AfterMap<TransportRequestBiddingModelMappingAction>();


            // Navigation properties, the bidding company and user with their ids, the bidding
            // date, RevisedCount and RecordUpdateDate are all ignored. Mapping a model onto an
            // existing entity therefore leaves those members as they were. A newly created entity
            // keeps their default values.
            CreateMap<TransportRequestBiddingModel, TransportRequestBidding>()
                .ForMember(dest => dest.TransportRequest, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequestBiddingStatus, mo => mo.Ignore())
                .ForMember(dest => dest.Currency, mo => mo.Ignore())
                .ForMember(dest => dest.Document, mo => mo.Ignore())

                .ForMember(dest => dest.BiddingCompanyId, mo => mo.Ignore())
                .ForMember(dest => dest.BiddingCompany, mo => mo.Ignore())

                .ForMember(dest => dest.BiddingUserId, mo => mo.Ignore())
                .ForMember(dest => dest.BiddingUser, mo => mo.Ignore())
                .ForMember(dest => dest.BiddingDate, mo => mo.Ignore())

                .ForMember(dest => dest.RevisedCount, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore());
        }
    }
}
