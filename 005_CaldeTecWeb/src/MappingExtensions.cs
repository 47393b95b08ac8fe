using System;
using System.Linq;
using System.Web.Mvc;
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Promotions;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Infrastructure.Mapper;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Models.Accounting;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Web.Models.Expenses;
using CaldeTec.Web.Models.Materials;
using CaldeTec.Web.Models.Membership;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.Promotions;
using CaldeTec.Web.Models.Trailers;
using CaldeTec.Web.Models.Transport;
using CaldeTec.Web.Models.TransportDestinationPaidRoads;
using CaldeTec.Web.Models.TransportDestinationTypes;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportRequestBiddings;
using CaldeTec.Web.Models.TransportRequestDestinations;
using CaldeTec.Web.Models.TransportRequests;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.UETDS;
using CaldeTec.Web.Models.UserManagement;

namespace CaldeTec.Web
{
    /// <summary>
    /// Maps between domain entities and view models through the mapper that
    /// AutoMapperStartupTask configured from TmsMappingProfile, and builds select lists from
    /// enums.
    /// </summary>
    public static class MappingExtensions
    {
        #region Methods

        /// <summary>
        /// Maps the source onto a new destination object.
        /// </summary>
        public static TDestination MapTo<TSource, TDestination>(this TSource source)
        {
            return AutoMapperConfiguration.Mapper.Map<TSource, TDestination>(source);
        }

        /// <summary>
        /// Maps the source onto an existing destination object and returns it.
        /// </summary>
        public static TDestination MapTo<TSource, TDestination>(this TSource source, TDestination destination)
        {
            return AutoMapperConfiguration.Mapper.Map(source, destination);
        }

        #region Generic forms

        /// <summary>
        /// Maps the source to a new model.
        /// </summary>
        public static TDestination ToModel<TSource, TDestination>(this TSource source)
        {
            return source.MapTo<TSource, TDestination>();
        }

        /// <summary>
        /// Maps the source onto an existing model.
        /// </summary>
        public static TDestination ToModel<TSource, TDestination>(this TSource source, TDestination destination)
        {
            return source.MapTo(destination);
        }

        /// <summary>
        /// Maps the source, by its run-time type, to a new model.
        /// </summary>
        public static TDestination ToModel<TDestination>(this object source)
        {
            return AutoMapperConfiguration.Mapper.Map<TDestination>(source);
        }

        /// <summary>
        /// Maps the source to a new entity.
        /// </summary>
        public static TDestination ToEntity<TSource, TDestination>(this TSource source)
        {
            return source.MapTo<TSource, TDestination>();
        }

        /// <summary>
        /// Maps the source onto an existing entity.
        /// </summary>
        public static TDestination ToEntity<TSource, TDestination>(this TSource source, TDestination destination)
        {
            return source.MapTo(destination);
        }

        /// <summary>
        /// Maps the source, by its run-time type, to a new entity.
        /// </summary>
        public static TDestination ToEntity<TDestination>(this object source)
        {
            return AutoMapperConfiguration.Mapper.Map<TDestination>(source);
        }

        /// <summary>
        /// Maps the source, by its run-time type, onto an existing entity.
        /// </summary>
        public static TDestination ToEntity<TDestination>(this object source, TDestination destination)
        {
            return (TDestination)AutoMapperConfiguration.Mapper.Map(source, destination, source.GetType(), typeof(TDestination));
        }

        #endregion

        #region Entity to model (the pairs of TmsMappingProfile)

        /// <summary>Maps the City to a new CityModel.</summary>
        public static CityModel ToModel(this City entity) => entity.MapTo<City, CityModel>();

        /// <summary>Maps the Country to a new CountryModel.</summary>
        public static CountryModel ToModel(this Country entity) => entity.MapTo<Country, CountryModel>();

        /// <summary>Maps the CurrentAccount to a new CurrentAccountModel.</summary>
        public static CurrentAccountModel ToModel(this CurrentAccount entity) => entity.MapTo<CurrentAccount, CurrentAccountModel>();

        /// <summary>Maps the CurrentAccountTransactionType to a new CurrentAccountTransactionTypeModel.</summary>
        public static CurrentAccountTransactionTypeModel ToModel(this CurrentAccountTransactionType entity) => entity.MapTo<CurrentAccountTransactionType, CurrentAccountTransactionTypeModel>();

        /// <summary>Maps the CustomerClearance to a new CustomerClearanceModel.</summary>
        public static CustomerClearanceModel ToModel(this CustomerClearance entity) => entity.MapTo<CustomerClearance, CustomerClearanceModel>();

        /// <summary>Maps the CustomerInvoice to a new CustomerInvoiceModel.</summary>
        public static CustomerInvoiceModel ToModel(this CustomerInvoice entity) => entity.MapTo<CustomerInvoice, CustomerInvoiceModel>();

        /// <summary>Maps the CustomerInvoiceItem to a new CustomerInvoiceItemModel.</summary>
        public static CustomerInvoiceItemModel ToModel(this CustomerInvoiceItem entity) => entity.MapTo<CustomerInvoiceItem, CustomerInvoiceItemModel>();

        /// <summary>Maps the CustomerRateCard to a new CustomerRateCardModel.</summary>
        public static CustomerRateCardModel ToModel(this CustomerRateCard entity) => entity.MapTo<CustomerRateCard, CustomerRateCardModel>();

        /// <summary>Maps the Driver to a new DriverUserModel.</summary>
        public static DriverUserModel ToModel(this Driver entity) => entity.MapTo<Driver, DriverUserModel>();

        /// <summary>Maps the EmailAccount to a new EmailAccountModel.</summary>
        public static EmailAccountModel ToModel(this EmailAccount entity) => entity.MapTo<EmailAccount, EmailAccountModel>();

        /// <summary>Maps the MaterialProductGroup to a new MaterialProductGroupModel.</summary>
        public static MaterialProductGroupModel ToModel(this MaterialProductGroup entity) => entity.MapTo<MaterialProductGroup, MaterialProductGroupModel>();

        /// <summary>Maps the MembershipPackage to a new MembershipPackageModel.</summary>
        public static MembershipPackageModel ToModel(this MembershipPackage entity) => entity.MapTo<MembershipPackage, MembershipPackageModel>();

        /// <summary>Maps the PromotionType to a new PromotionTypeModel.</summary>
        public static PromotionTypeModel ToModel(this PromotionType entity) => entity.MapTo<PromotionType, PromotionTypeModel>();

        /// <summary>Maps the Town to a new TownModel.</summary>
        public static TownModel ToModel(this Town entity) => entity.MapTo<Town, TownModel>();

        /// <summary>Maps the Trailer to a new TrailerModel.</summary>
        public static TrailerModel ToModel(this Trailer entity) => entity.MapTo<Trailer, TrailerModel>();

        /// <summary>Maps the TransportDestination to a new TransportDestinationModel.</summary>
        public static TransportDestinationModel ToModel(this TransportDestination entity) => entity.MapTo<TransportDestination, TransportDestinationModel>();

        /// <summary>Maps the TransportDestinationCityPrice to a new TransportDestinationCityPriceModel.</summary>
        public static TransportDestinationCityPriceModel ToModel(this TransportDestinationCityPrice entity) => entity.MapTo<TransportDestinationCityPrice, TransportDestinationCityPriceModel>();

        /// <summary>Maps the TransportDestinationDistanceProvider to a new TransportDestinationDistanceProviderModel.</summary>
        public static TransportDestinationDistanceProviderModel ToModel(this TransportDestinationDistanceProvider entity) => entity.MapTo<TransportDestinationDistanceProvider, TransportDestinationDistanceProviderModel>();

        /// <summary>Maps the TransportDestinationPaidRoad to a new TransportDestinationPaidRoadModel.</summary>
        public static TransportDestinationPaidRoadModel ToModel(this TransportDestinationPaidRoad entity) => entity.MapTo<TransportDestinationPaidRoad, TransportDestinationPaidRoadModel>();

        /// <summary>Maps the TransportDestinationPrice to a new TransportDestinationPriceModel.</summary>
        public static TransportDestinationPriceModel ToModel(this TransportDestinationPrice entity) => entity.MapTo<TransportDestinationPrice, TransportDestinationPriceModel>();

        /// <summary>Maps the TransportDestinationType to a new TransportDestinationTypeModel.</summary>
        public static TransportDestinationTypeModel ToModel(this TransportDestinationType entity) => entity.MapTo<TransportDestinationType, TransportDestinationTypeModel>();

        /// <summary>Maps the TransportOrder to a new TransportOrderModel.</summary>
        public static TransportOrderModel ToModel(this TransportOrder entity) => entity.MapTo<TransportOrder, TransportOrderModel>();

        /// <summary>Maps the TransportOrderStatus to a new TransportOrderStatusModel.</summary>
        public static TransportOrderStatusModel ToModel(this TransportOrderStatus entity) => entity.MapTo<TransportOrderStatus, TransportOrderStatusModel>();

        /// <summary>Maps the TransportOrderVehicleMaterial to a new TransportOrderVehicleMaterialModel.</summary>
        public static TransportOrderVehicleMaterialModel ToModel(this TransportOrderVehicleMaterial entity) => entity.MapTo<TransportOrderVehicleMaterial, TransportOrderVehicleMaterialModel>();

        /// <summary>Maps the TransportRequest to a new TransportRequestModel.</summary>
        public static TransportRequestModel ToModel(this TransportRequest entity) => entity.MapTo<TransportRequest, TransportRequestModel>();

        /// <summary>Maps the TransportRequestBidding to a new TransportRequestBiddingModel.</summary>
        public static TransportRequestBiddingModel ToModel(this TransportRequestBidding entity) => entity.MapTo<TransportRequestBidding, TransportRequestBiddingModel>();

        /// <summary>Maps the TransportRequestBiddingStatus to a new TransportRequestBiddingStatusModel.</summary>
        public static TransportRequestBiddingStatusModel ToModel(this TransportRequestBiddingStatus entity) => entity.MapTo<TransportRequestBiddingStatus, TransportRequestBiddingStatusModel>();

        /// <summary>Maps the TransportRequestDestination to a new TransportRequestDestinationModel.</summary>
        public static TransportRequestDestinationModel ToModel(this TransportRequestDestination entity) => entity.MapTo<TransportRequestDestination, TransportRequestDestinationModel>();

        /// <summary>Maps the TransportRequestDestinationMaterial to a new TransportRequestDestinationMaterialModel.</summary>
        public static TransportRequestDestinationMaterialModel ToModel(this TransportRequestDestinationMaterial entity) => entity.MapTo<TransportRequestDestinationMaterial, TransportRequestDestinationMaterialModel>();

        /// <summary>Maps the TransportRequestStatus to a new TransportRequestStatusModel.</summary>
        public static TransportRequestStatusModel ToModel(this TransportRequestStatus entity) => entity.MapTo<TransportRequestStatus, TransportRequestStatusModel>();

        /// <summary>Maps the TransportStatus to a new TransportStatusModel.</summary>
        public static TransportStatusModel ToModel(this TransportStatus entity) => entity.MapTo<TransportStatus, TransportStatusModel>();

        /// <summary>Maps the TransportType to a new TransportTypeModel.</summary>
        public static TransportTypeModel ToModel(this TransportType entity) => entity.MapTo<TransportType, TransportTypeModel>();

        /// <summary>Maps the TransportVehicle to a new TransportVehicleModel.</summary>
        public static TransportVehicleModel ToModel(this TransportVehicle entity) => entity.MapTo<TransportVehicle, TransportVehicleModel>();

        /// <summary>Maps the TransportVehicleExpense to a new TransportVehicleExpenseModel.</summary>
        public static TransportVehicleExpenseModel ToModel(this TransportVehicleExpense entity) => entity.MapTo<TransportVehicleExpense, TransportVehicleExpenseModel>();

        /// <summary>Maps the TransportVehicleInsuranceCompany to a new TransportVehicleInsuranceCompanyModel.</summary>
        public static TransportVehicleInsuranceCompanyModel ToModel(this TransportVehicleInsuranceCompany entity) => entity.MapTo<TransportVehicleInsuranceCompany, TransportVehicleInsuranceCompanyModel>();

        /// <summary>Maps the TransportVehicleStatus to a new TransportVehicleStatusModel.</summary>
        public static TransportVehicleStatusModel ToModel(this TransportVehicleStatus entity) => entity.MapTo<TransportVehicleStatus, TransportVehicleStatusModel>();

        /// <summary>Maps the TransportVehicleWage to a new TransportVehicleWageModel.</summary>
        public static TransportVehicleWageModel ToModel(this TransportVehicleWage entity) => entity.MapTo<TransportVehicleWage, TransportVehicleWageModel>();

        /// <summary>Maps the UETDSTransportNotification to a new UETDSTransportNotificationModel.</summary>
        public static UETDSTransportNotificationModel ToModel(this UETDSTransportNotification entity) => entity.MapTo<UETDSTransportNotification, UETDSTransportNotificationModel>();

        /// <summary>Maps the UETDSTransportNotificationStatus to a new UETDSTransportNotificationStatusModel.</summary>
        public static UETDSTransportNotificationStatusModel ToModel(this UETDSTransportNotificationStatus entity) => entity.MapTo<UETDSTransportNotificationStatus, UETDSTransportNotificationStatusModel>();

        /// <summary>Maps the User to a new UserModel.</summary>
        public static UserModel ToModel(this User entity) => entity.MapTo<User, UserModel>();

        /// <summary>Maps the VehicleOwnership to a new VehicleOwnershipStatusesModel.</summary>
        public static VehicleOwnershipStatusesModel ToModel(this VehicleOwnership entity) => entity.MapTo<VehicleOwnership, VehicleOwnershipStatusesModel>();

        #endregion

        #region Model to entity (the pairs of TmsMappingProfile)

        /// <summary>Maps the CustomerClearanceModel to a new CustomerClearance.</summary>
        public static CustomerClearance ToEntity(this CustomerClearanceModel model) => model.MapTo<CustomerClearanceModel, CustomerClearance>();

        /// <summary>Maps the CustomerRateCardModel to a new CustomerRateCard.</summary>
        public static CustomerRateCard ToEntity(this CustomerRateCardModel model) => model.MapTo<CustomerRateCardModel, CustomerRateCard>();

        /// <summary>Maps the EmailAccountModel to a new EmailAccount.</summary>
        public static EmailAccount ToEntity(this EmailAccountModel model) => model.MapTo<EmailAccountModel, EmailAccount>();

        /// <summary>Maps the MaterialProductGroupModel to a new MaterialProductGroup.</summary>
        public static MaterialProductGroup ToEntity(this MaterialProductGroupModel model) => model.MapTo<MaterialProductGroupModel, MaterialProductGroup>();

        /// <summary>Maps the MembershipPackageModel to a new MembershipPackage.</summary>
        public static MembershipPackage ToEntity(this MembershipPackageModel model) => model.MapTo<MembershipPackageModel, MembershipPackage>();

        /// <summary>Maps the PromotionTypeModel to a new PromotionType.</summary>
        public static PromotionType ToEntity(this PromotionTypeModel model) => model.MapTo<PromotionTypeModel, PromotionType>();

        /// <summary>Maps the TransportDestinationDistanceModel to a new TransportDestinationDistance.</summary>
        public static TransportDestinationDistance ToEntity(this TransportDestinationDistanceModel model) => model.MapTo<TransportDestinationDistanceModel, TransportDestinationDistance>();

        /// <summary>Maps the TransportDestinationDistanceProviderModel to a new TransportDestinationDistanceProvider.</summary>
        public static TransportDestinationDistanceProvider ToEntity(this TransportDestinationDistanceProviderModel model) => model.MapTo<TransportDestinationDistanceProviderModel, TransportDestinationDistanceProvider>();

        /// <summary>Maps the TransportDestinationModel to a new TransportDestination.</summary>
        public static TransportDestination ToEntity(this TransportDestinationModel model) => model.MapTo<TransportDestinationModel, TransportDestination>();

        /// <summary>Maps the TransportDestinationTypeModel to a new TransportDestinationType.</summary>
        public static TransportDestinationType ToEntity(this TransportDestinationTypeModel model) => model.MapTo<TransportDestinationTypeModel, TransportDestinationType>();

        /// <summary>Maps the TransportOrderModel to a new TransportOrder.</summary>
        public static TransportOrder ToEntity(this TransportOrderModel model) => model.MapTo<TransportOrderModel, TransportOrder>();

        /// <summary>Maps the TransportOrderStatusModel to a new TransportOrderStatus.</summary>
        public static TransportOrderStatus ToEntity(this TransportOrderStatusModel model) => model.MapTo<TransportOrderStatusModel, TransportOrderStatus>();

        /// <summary>Maps the TransportOrderVehicleModel to a new TransportOrderVehicle.</summary>
        public static TransportOrderVehicle ToEntity(this TransportOrderVehicleModel model) => model.MapTo<TransportOrderVehicleModel, TransportOrderVehicle>();

        /// <summary>Maps the TransportRequestBiddingModel to a new TransportRequestBidding.</summary>
        public static TransportRequestBidding ToEntity(this TransportRequestBiddingModel model) => model.MapTo<TransportRequestBiddingModel, TransportRequestBidding>();

        /// <summary>Maps the TransportTypeModel to a new TransportType.</summary>
        public static TransportType ToEntity(this TransportTypeModel model) => model.MapTo<TransportTypeModel, TransportType>();

        /// <summary>Maps the TransportVehicleDailyOutOfServiceModel to a new TransportVehicleDailyOutOfService.</summary>
        public static TransportVehicleDailyOutOfService ToEntity(this TransportVehicleDailyOutOfServiceModel model) => model.MapTo<TransportVehicleDailyOutOfServiceModel, TransportVehicleDailyOutOfService>();

        /// <summary>Maps the TransportVehicleExpenseModel to a new TransportVehicleExpense.</summary>
        public static TransportVehicleExpense ToEntity(this TransportVehicleExpenseModel model) => model.MapTo<TransportVehicleExpenseModel, TransportVehicleExpense>();

        /// <summary>Maps the TransportVehicleInsuranceCompanyModel to a new TransportVehicleInsuranceCompany.</summary>
        public static TransportVehicleInsuranceCompany ToEntity(this TransportVehicleInsuranceCompanyModel model) => model.MapTo<TransportVehicleInsuranceCompanyModel, TransportVehicleInsuranceCompany>();

        /// <summary>Maps the TransportVehicleModel to a new TransportVehicle.</summary>
        public static TransportVehicle ToEntity(this TransportVehicleModel model) => model.MapTo<TransportVehicleModel, TransportVehicle>();

        /// <summary>Maps the TransportVehicleStatusModel to a new TransportVehicleStatus.</summary>
        public static TransportVehicleStatus ToEntity(this TransportVehicleStatusModel model) => model.MapTo<TransportVehicleStatusModel, TransportVehicleStatus>();

        /// <summary>Maps the TransportVehicleTillTypeModel to a new TransportVehicleTillType.</summary>
        public static TransportVehicleTillType ToEntity(this TransportVehicleTillTypeModel model) => model.MapTo<TransportVehicleTillTypeModel, TransportVehicleTillType>();

        /// <summary>Maps the TransportVehicleWageModel to a new TransportVehicleWage.</summary>
        public static TransportVehicleWage ToEntity(this TransportVehicleWageModel model) => model.MapTo<TransportVehicleWageModel, TransportVehicleWage>();

        /// <summary>Maps the UserCreditTransactionModel to a new UserCreditTransaction.</summary>
        public static UserCreditTransaction ToEntity(this UserCreditTransactionModel model) => model.MapTo<UserCreditTransactionModel, UserCreditTransaction>();

        /// <summary>Maps the VehicleOwnershipStatusesModel to a new VehicleOwnership.</summary>
        public static VehicleOwnership ToEntity(this VehicleOwnershipStatusesModel model) => model.MapTo<VehicleOwnershipStatusesModel, VehicleOwnership>();

        #endregion

        #region Select lists

        /// <summary>
        /// Builds a select list of all values of the enum, with the localized names as texts and
        /// the numeric values as values; the given value is selected when markCurrentAsSelected.
        /// </summary>
        public static SelectList ToSelectList<TEnum>(this TEnum enumObj, bool markCurrentAsSelected = true) where TEnum : struct
        {
            if (!typeof(TEnum).IsEnum)
                throw new ArgumentException("An enumeration type is required.", nameof(enumObj));

            var localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            var workContext = EngineContext.Current.Resolve<IWorkContext>();

            var values = from TEnum enumValue in Enum.GetValues(typeof(TEnum))
                         select new { ID = Convert.ToInt32(enumValue), Name = enumValue.GetLocalizedEnum(localizationService, workContext) };
            object selectedValue = markCurrentAsSelected ? (object)Convert.ToInt32(enumObj) : null;
            return new SelectList(values, "ID", "Name", selectedValue);
        }

        #endregion

        #endregion
    }
}
