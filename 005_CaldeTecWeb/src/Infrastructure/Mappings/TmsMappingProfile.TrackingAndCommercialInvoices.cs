/*
 * Defines AutoMapper conversions from domain entities to web view models, plus one pair that also
 * maps a model back to its entity. Each CreateMap pairs a source type with a target type: members
 * with matching names are filled by convention, and each ForMember overrides or computes one
 * target member. Most computed members flatten navigation properties into plain names, join
 * strings, or turn a status name into a boolean. The profile only registers these rules; a mapper
 * configuration has to load it before Map calls can use them, and the target type passed to Map
 * chooses which rule applies.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.TransportVehicles.Constants;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Documents;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Storages;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.Users;
using CaldeTec.Web.Models.Vehicles;
using CaldeTec.Core.Domain.TransportCommercialInvoices;
using CaldeTec.Web.Models.TransportCommercialInvoices;
using CaldeTec.Core.Domain.EmailSettings;
using CaldeTec.Web.Models.Settings;
using CaldeTec.Core.Domain.Currencies;
using CaldeTec.Web.Models.Currencies;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TmsMappingProfile : Profile
    {
        public TmsMappingProfile()
        {
            #region Companies

            // IsCompanyDrivers is true only when the company type name equals the Drivers
            // constant; AccountManager receives the manager user's full name rather than an id.
            CreateMap<Company, CompanyModel>()
                .ForMember(mo => mo.CompanyTypeName, opt => opt.MapFrom(x => x.CompanyType.CompanyTypeName))
                .ForMember(mo => mo.IsCompanyDrivers, opt => opt.MapFrom(x => x.CompanyType.CompanyTypeName == CompanyTypeNames.Drivers))
                .ForMember(mo => mo.AccountManager, opt => opt.MapFrom(x => x.AccountManagerUser.FullName));

            #endregion

            #region CompanyDocuments

            // Convention-only map: each target member is filled from the source member of the same
            // name.
            CreateMap<CompanyDocument, CompanyDocumentModel>();

            #endregion

            #region TransportDestinations

            // A missing carrier company gives an empty string instead of null.
            CreateMap<TransportDestinationCityPrice, TransportDestinationCityPriceModel>()
                .ForMember(mo => mo.CarrierCompanyName, opt => opt.MapFrom(x => x.CarrierCompany != null ? x.CarrierCompany.CompanyName : string.Empty));

            #endregion

            #region TransportRequests

            // Shipper and Invoicer are taken one level down, through the request's shipper and
            // invoicer link rows.
            CreateMap<TransportRequest, TransportRequestModel>()
                .ForMember(mo => mo.Shipper, opt => opt.MapFrom(x => x.TransportRequestShipper.Shipper))
                .ForMember(mo => mo.Invoicer, opt => opt.MapFrom(x => x.TransportRequestInvoicer.Invoicer))
                .ForMember(mo => mo.IsDeleted, opt => opt.MapFrom(x => x.IsDeleted))
                .ForMember(mo => mo.TransportRequestStatusName, opt => opt.MapFrom(x => x.TransportRequestStatus.TransportRequestStatusName));

            #endregion

            #region TransportRequestOffers

            // The contract counts as downloadable only when an order exists, that order has an
            // email record, and the record's PdfDocumentId is positive; both id members fall back
            // to 0 along the same null checks, so an offer without an order gives false, 0 and 0.
            CreateMap<TransportRequestOffer, TransportRequestOfferModel>()
                .ForMember(mo => mo.IsContractDocumentCanBeDownloaded, opt => opt.MapFrom(x => x.TransportOrder != null && x.TransportOrder.TransportOrderEmail != null && x.TransportOrder.TransportOrderEmail.PdfDocumentId > 0))
                .ForMember(mo => mo.TransportOrderId, opt => opt.MapFrom(a => a.TransportOrder != null ? a.TransportOrder.Id : 0))
                .ForMember(mo => mo.TransportOrderEmailPdfDocumentId, opt => opt.MapFrom(a => a.TransportOrder != null && a.TransportOrder.TransportOrderEmail != null ? a.TransportOrder.TransportOrderEmail.PdfDocumentId : 0));

            #endregion

            #region TransportRequestWatchLists

            CreateMap<TransportRequestWatchList, TransportRequestWatchListModel>();

            #endregion

            #region TransportVehicles

            // Work times are written as 24-hour HH:mm, e.g. 14:05, and as an empty string when
            // unset. Each status flag compares the status name with one constant, and CanTemplate
            // is true only in the OnTransport status. FullName joins the name and the plate, e.g.
            // Truck 1 (34 ABC 12).
            CreateMap<TransportVehicle, TransportVehicleModel>()
                .ForMember(mo => mo.WorkTimeFrom, opt => opt.MapFrom(x => x.WorkTimeFrom.HasValue ? x.WorkTimeFrom.Value.ToString("HH:mm") : ""))
                .ForMember(mo => mo.WorkTimeTo, opt => opt.MapFrom(x => x.WorkTimeTo.HasValue ? x.WorkTimeTo.Value.ToString("HH:mm") : ""))
                .ForMember(mo => mo.OwnerCompanyName, opt => opt.MapFrom(x => x.OwnerCompany.CompanyName))
                .ForMember(mo => mo.IsDraft, opt => opt.MapFrom(x => x.TransportVehicleStatus.TransportVehicleStatusName == TransportVehicleStatusNames.Draft))
                .ForMember(mo => mo.IsActive, opt => opt.MapFrom(x => x.TransportVehicleStatus.TransportVehicleStatusName == TransportVehicleStatusNames.Active))
                .ForMember(mo => mo.IsDeleted, opt => opt.MapFrom(x => x.TransportVehicleStatus.TransportVehicleStatusName == TransportVehicleStatusNames.Deleted))
                .ForMember(mo => mo.CanTemplate, opt => opt.MapFrom(x => x.TransportVehicleStatus.TransportVehicleStatusName == TransportVehicleStatusNames.OnTransport))
                .ForMember(mo => mo.FullName, opt => opt.MapFrom(x => x.Name + " (" + x.LicensePlate + ")"));

            // Registered in both directions, so a model can also be mapped back onto the entity
            // type.
            CreateMap<CountryVehicleAvailableLoad, CountryVehicleAvailableLoadModel>();
            CreateMap<CountryVehicleAvailableLoadModel, CountryVehicleAvailableLoad>();

            // Country and city names are flattened into plain strings.
            CreateMap<TransportVehicleLocation, TransportVehicleLocationModel>()
                .ForMember(mo => mo.CountryName, opt => opt.MapFrom(x => x.Country.Name))
                .ForMember(mo => mo.CityName, opt => opt.MapFrom(x => x.City.Name));

            // BankOwnerName maps to the member of the same name, which convention alone would also
            // do.
            CreateMap<TransportVehicleBanking, TransportVehicleBankingModel>()
                .ForMember(mo => mo.BankOwnerName, opt => opt.MapFrom(x => x.BankOwnerName));

            // The tag's name is flattened into TagName.
            CreateMap<TransportVehicleTag, TransportVehicleTagModel>()
                .ForMember(mo => mo.TagName, opt => opt.MapFrom(x => x.Tag.TagName));

            CreateMap<TransportVehicleSpecialEquipment, TransportVehicleSpecialEquipmentModel>();

            CreateMap<AttributedSpecialEquipment, AttributedSpecialEquipmentModel>();

            #endregion

            #region TransportOrders

            // Destination names join the city and country with a comma, e.g. Izmir, Turkey.
            CreateMap<TransportOrder, TransportOrderModel>()
                .ForMember(mo => mo.Shipper, opt => opt.MapFrom(x => x.TransportOrderShipper.Shipper))
                .ForMember(mo => mo.TransportRequestNumber, opt => opt.MapFrom(x => x.TransportRequest.TransportRequestNumber))
                .ForMember(mo => mo.LoadingDestinationName, opt => opt.MapFrom(x => x.LoadingDestination.City.Name + ", " + x.LoadingDestination.Country.Name))
                .ForMember(mo => mo.UnloadingDestinationName, opt => opt.MapFrom(x => x.UnloadingDestination.City.Name + ", " + x.UnloadingDestination.Country.Name))
                // StatusName comes from the order status name.
                .ForMember(mo => mo.StatusName, opt => opt.MapFrom(x => x.TransportOrderStatus.TransportOrderStatusName));

            // The phone number comes from the vehicle's user, TrailerName is empty when no trailer
            // is set, GetedHistory is always false right after mapping, and IsTemporary is read
            // from the vehicle.
            CreateMap<TransportOrderVehicle, TransportOrderVehicleModel>()
                .ForMember(mo => mo.TransportVehicleName, opt => opt.MapFrom(x => x.TransportVehicle.Name))
                .ForMember(mo => mo.LicensePlate, opt => opt.MapFrom(x => x.TransportVehicle.LicensePlate))
                .ForMember(mo => mo.PhoneNumber, opt => opt.MapFrom(x => x.TransportVehicle.User.PhoneNumber))
                .ForMember(mo => mo.TrailerName, opt => opt.MapFrom(x => x.Trailer != null ? x.Trailer.Name : ""))
                .ForMember(mo => mo.GetedHistory, opt => opt.MapFrom(x => false))
                .ForMember(mo => mo.IsTemporary, opt => opt.MapFrom(x => x.TransportVehicle.IsTemporary));

            CreateMap<TransportOrderAddress, TransportOrderAddressModel>();

            // CityName joins the city and country, in the same form as the order's destination
            // names.
            CreateMap<TransportOrderDestination, TransportOrderDestinationModel>()
                .ForMember(mo => mo.CityName, opt => opt.MapFrom(x => x.TransportDestination.City.Name + ", " + x.TransportDestination.Country.Name));

            // A missing status gives an empty status name; UserName is the user's full name.
            CreateMap<TransportOrderHistory, TransportOrderHistoryModel>()
                .ForMember(mo => mo.TransportOrderStatusName, opt => opt.MapFrom(x => x.TransportOrderStatus != null ? x.TransportOrderStatus.TransportOrderStatusName : ""))
                .ForMember(mo => mo.UserName, opt => opt.MapFrom(x => x.User.FullName));

            #endregion

            #region TransportVehicleTracking

            // The order number is read only when TransportOrderId is positive and is empty
            // otherwise; the vehicle name carries its plate in parentheses, as in the vehicle map.
            CreateMap<TransportVehicleTracking, TransportVehicleTrackingModel>()
                .ForMember(mo => mo.TransportOrderNumber, opt => opt.MapFrom(x => x.TransportOrderId > 0 ? x.TransportOrder.TransportOrderNumber : ""))
                .ForMember(mo => mo.TransportVehicleName, opt => opt.MapFrom(x => x.TransportVehicle.Name + " (" + x.TransportVehicle.LicensePlate + ")"));

            #endregion

            #region Vehicles

            CreateMap<Trailer, TrailerModel>();

            #endregion

            #region Users

            // User has two targets, both filled by convention.
            CreateMap<User, UserModel>();
            CreateMap<User, PortalUserModel>();

            #endregion

            #region Trackings

            // This is a second, convention-only target for TransportOrderHistory, besides the map
            // above with computed status and user names; the target type given to Map decides
            // which one runs.
            CreateMap<TransportOrderHistory, TransportOrderHistoryTrackingModel>();
            CreateMap<TransportOrderTracking, TransportOrderTrackingModel>();
            CreateMap<TransportOrderVehicleGpsData, ViewerTransportVehicleGpsDataModel>();

            // Tracking view of an order: status name, the driver's user id, name and phone taken
            // from the vehicle's user, the owner company's phone, and the names and coordinates of
            // the loading and unloading cities. Unlike TransportOrderModel, destination names here
            // hold only the city, without the country.
            CreateMap<TransportOrder, TransportOrderTrackingModel>()
                .ForMember(mo => mo.StatusName, opt => opt.MapFrom(x => x.TransportOrderStatus.TransportOrderStatusName))
                .ForMember(mo => mo.UserId, opt => opt.MapFrom(x => x.TransportVehicle.UserId))
                .ForMember(mo => mo.LoadingDestinationName, opt => opt.MapFrom(x => x.LoadingDestination.City.Name))
                .ForMember(mo => mo.UnloadingDestinationName, opt => opt.MapFrom(x => x.UnloadingDestination.City.Name))
                .ForMember(mo => mo.LoadingDestinationLatitude, opt => opt.MapFrom(x => x.LoadingDestination.City.Latitude))
                .ForMember(mo => mo.LoadingDestinationLongitude, opt => opt.MapFrom(x => x.LoadingDestination.City.Longitude))
                .ForMember(mo => mo.UnloadingDestinationLatitude, opt => opt.MapFrom(x => x.UnloadingDestination.City.Latitude))
                .ForMember(mo => mo.UnloadingDestinationLongitude, opt => opt.MapFrom(x => x.UnloadingDestination.City.Longitude))
                .ForMember(mo => mo.DriverName, opt => opt.MapFrom(x => x.TransportVehicle.User.FullName))
                .ForMember(mo => mo.TransportVehicleName, opt => opt.MapFrom(x => x.TransportVehicle.Name))
                .ForMember(mo => mo.DriverPhoneNumber, opt => opt.MapFrom(x => x.TransportVehicle.User.PhoneNumber))
                .ForMember(mo => mo.CompanyPhoneNumber, opt => opt.MapFrom(x => x.TransportVehicle.OwnerCompany.PhoneNumber))
                .ForMember(mo => mo.TransportVehicleLicencePlate, opt => opt.MapFrom(x => x.TransportVehicle.LicensePlate));
            #endregion

            #region TransportCommercialInvoice

            // IsPaid compares the stored status id with the Paid enum value cast to int, so it
            // holds only when the ids match that enum's numbers; StatusName comes from the related
            // status row.
            CreateMap<TransportCommercialInvoice, TransportCommercialInvoiceModel>()
              .ForMember(mo => mo.TransportOrderId, opt => opt.MapFrom(x => x.TransportOrderId))
              .ForMember(mo => mo.IsPaid, opt => opt.MapFrom(x => x.TransportCommercialInvoicesStatusId == (int)TransportCommercialInvoicesStatusEnum.Paid))
              .ForMember(mo => mo.StatusName, opt => opt.MapFrom(x => x.TransportCommercialInvoicesStatus.TransportCommercialInvoicesStatusName));


            #endregion

            #region AcceptRejectReasons

            // This and the maps below are convention-only, each filling same-named members.
            CreateMap<AcceptRejectReason, AcceptRejectReasonModel>();

            #endregion

            #region EmailSettngs
            CreateMap<EmailSettng, EmailSettngModel>();
            #endregion

            #region Currencies

            CreateMap<Currency, CurrencyModel>();

            #endregion
        }
    }
}
