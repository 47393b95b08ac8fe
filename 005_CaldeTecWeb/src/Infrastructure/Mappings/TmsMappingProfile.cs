/*
 * Registers AutoMapper maps between domain entities or plugin types and web view models, mostly in
 * both directions. The constructor first adds a ForAllMaps hook and then calls a series of
 * protected virtual Create*Maps methods, each adding its own CreateMap calls to this profile.
 * Entity-to-model maps sometimes compute counts or flatten values from a nested descriptor.
 * Model-to-entity maps ignore navigation properties, external identifiers and timestamps. When a
 * model is mapped onto an existing entity, those members keep their stored values instead of being
 * overwritten. Because the class is partial and the methods are virtual, a derived profile can
 * replace any single group of maps.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Cms;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Plugins;
using CaldeTec.Services.Cms;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Models.Cms;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Web.Models.Localization;
using CaldeTec.Web.Models.Logging;
using CaldeTec.Web.Models.Membership;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.Users;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.Plugins;
using System;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Web.Models.Vehicles;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        public TmsMappingProfile()
        {
            // The hook runs once for every map this profile defines, whatever its source type.
            // Each check tests whether the destination derives from one of the two base model
            // types. If it does, the destination's CustomProperties member is skipped, so
            // AutoMapper never tries to fill it from the source. The member is named with a nameof
            // string, so it resolves on the concrete destination type.
            ForAllMaps((mapConfiguration, map) => 
            {
                if (typeof(BaseAppModel).IsAssignableFrom(mapConfiguration.DestinationType))
                {
                    map.ForMember(nameof(BaseAppModel.CustomProperties), options => options.Ignore());
                }

                if (typeof(BaseAppEntityModel).IsAssignableFrom(mapConfiguration.DestinationType))
                {
                    map.ForMember(nameof(BaseAppEntityModel.CustomProperties), options => options.Ignore());
                }
            });

            // These calls only record map definitions on the profile. AutoMapper resolves nested
            // and related maps when the configuration is built, so reordering them does not change
            // how any map behaves.
            CreateCountryMaps();
            CreateCityMaps();
            CreateTownMaps();
            CreatePluginMaps();
            CreateWidgetMaps();
            CreateCurrencyMaps();
            CreateEmailAccountMaps();
            CreateUserRoleMaps();
            CreateCompanyCategoryMaps();
            CreateTransportationLicenseMaps();
            CreateTransportOrderStatusMaps();
            CreateTransportRequestBiddingStatusMaps();
            CreateTransportRequestDestinationTypeMaps();
            CreateTransportRequestStatusMaps();
            CreateTransportStatusMaps();
            CreateTransportVehicleBoxTypeMaps();
            CreateTransportVehicleTypeMaps();
            CreateUnitOfMeasureMaps();
            CreateVehicleBrandMaps();
            CreateVehicleBrandModelMaps();
            CreateLanguageMaps();
            CreateScheduleTaskMaps();
            CreateMessageTemplateMaps();
            CreateQueuedEmailMaps();
            CreateLogMaps();
            CreateCompanyMaps();
            CreateTransportVehicleMaps();
            CreateTransportDestinationMaps();
            CreateTransportRequestMaps();
            CreateTransportRequestDestinationMaps();
            CreateTransportRequestDestinationMaterialMaps();
            CreateMaterialMaps();
            CreateMaterialGroupMaps();
            CreateTransportRequestInviteeMaps();
            CreateTransportRequestBiddingMaps();
            CreateTransportOrderMaps();
            CreateTransportOrderHistoryMaps();
            CreateTransportOrderAttachmentMaps();
            CreateTransportOrderVehicleMaps();
            CreateTransportOrderVehicleRouteMaps();
            CreateTransportOrderVehicleMaterialMaps();
            CreateMembershipPackageMaps();
            CreateUserCreditTransactionMaps();
            CreateTransportVehicleReturnLoadPlanMaps();
            CreateUserMessageMaps();
            CreateUserMessageRecipientMaps();
            CreateUserMessageAttachmentMaps();
            CreateTransportRequestWatchListMaps();
            CreateDashboardPanelMaps();
            CreateDashboardPanelUserMaps();
            CreateBankMaps();
            CreateBankAccountMaps();
            CreateAccountingInvoiceMaps();
            CreateCompanyTransportationLicenseMaps();
            CreateLoadingTypeMaps();
            CreateTransportRequestFileMaps();
            CreateTransportRequestFaqMaps();
            CreateTransportOrderAttachmentStatusMaps();
            CreateTransportRequestFileTypeMaps();
            CreateTransportDestinationPriceMaps();
            CreateTransportTypeMaps();
            CreateTransportDestinationTypeMaps();
            CreateUserMaps();
            CreateCurrentAccountMaps();
            CreateCurrentAccountStatusMaps();
            CreateTransportDestinationDistanceProviderMaps();
            CreateAccountTransactionMaps();
            CreateAccountTransactionTypeMaps();
            CreateTransportDestinationDistanceMaps();
            CreateBonusTypeMaps();
            CreateBonusDetailMaps();
            CreateBonusMaps();
            CreateRegionMaps();
            CreateTrailerTypeMaps();
            CreateTrailerMaps();
            CreateBonusAmountMaps();
            CreateFuelConsumptionRateMaps();
            CreateTransportVehicleWageMaps();
            CreateExpenseTypeMaps();
            CreateFreightPriceMaps();
            CreateTransportVehicleOwnershipTypeMaps();
            CreateTransportVehicleTollTypeMaps();
            CreateUETDSTransportNotificationStatusMaps();
            CreateUETDSLoadTypeMaps();
            CreateUETDSTransportNotificationCancelCodeMaps();
            CreateUETDSTransportNotificationMaps();
            CreateUETDSTransportNotificationLoadInfoMaps();
            CreateFuelPriceFromCustomerMaps();
            CreateBonusStationMaps();
            CreateCustomerRateCardMaps();            
            CreateTransportVehicleClearanceMaps();
            CreateCustomerMaps();
            CreateTransportVehicleStatusMaps();
            CreateTransportVehicleDailyOutOfServiceMaps();
            CreateTransportVehicleClearanceBalanceMaps();
            CreateTransportVehicleClearanceBalanceDetailMaps();
            CreateCompanyApiMaps();
            CreateDriverMaps();
            CreateTransportVehicleExpenseMaps();
            CreateFormulaMathOperatorMaps();
            CreateFormulaParameterMaps();
            CreateFormulaMaps();
            CreateCustomerClearanceMaps();
            CreateCustomerInvoiceMaps();
            CreateCustomerInvoiceItemMaps();
            CreatePromotionMaps();
            CreateMaterialProductGroupMaps();
            CreatePromotionTypeMaps();
            CreateTransportDestinationPaidRoadMaps();
            CreateWaybillTypeMaps();
            CreateTransportOrderWaybillMaps();
            CreateFuelPurchaseMaps();
            CreateFuelUnitPriceMaps();
            CreateTransportOrderStandartExpenseMaps();
            CreateTransportVehicleTillTypeMaps();
            CreateTransportVehicleClimateTypeMaps();
            CreateTransportVehicleLiftTypeMaps();
            CreateTransportVehicleInsuranceCompanyMaps();
            CreateVehicleOwnershipMaps();
            CreateTransportDestinationCityPriceMaps();
        }
        /// <summary>
        /// NumberOfCities is computed from the size of the Cities collection, so a country holding
        /// 81 cities maps to 81. The reverse map ignores Cities, geonameid and PreSelected. Saving
        /// an edited model onto an existing Country therefore leaves its cities and those two
        /// values unchanged.
        /// </summary>
        protected virtual void CreateCountryMaps()
        {
            CreateMap<Country, CountryModel>()
                .ForMember(dest => dest.NumberOfCities, mo => mo.MapFrom(x => x.Cities.Count));

            CreateMap<CountryModel, Country>()
                .ForMember(dest => dest.Cities, mo => mo.Ignore())
                .ForMember(dest => dest.geonameid, mo => mo.Ignore())
                .ForMember(dest => dest.PreSelected, mo => mo.Ignore());
        }
        /// <summary>
        /// Mirrors the country maps one level down: NumberOfTowns comes from Towns.Count. The
        /// reverse map additionally ignores IntegrationId and the Country navigation property, so
        /// neither is replaced from form data.
        /// </summary>
        protected virtual void CreateCityMaps()
        {
            CreateMap<City, CityModel>()
                .ForMember(dest => dest.NumberOfTowns, mo => mo.MapFrom(x => x.Towns.Count));

            CreateMap<CityModel, City>()
                .ForMember(dest => dest.Towns, mo => mo.Ignore())
                .ForMember(dest => dest.geonameid, mo => mo.Ignore())
                .ForMember(dest => dest.IntegrationId, mo => mo.Ignore())
                .ForMember(dest => dest.Country, mo => mo.Ignore());
        }
        /// <summary>
        /// The forward map relies entirely on matching member names. The reverse map ignores
        /// geonameid and the City navigation property, so an existing Town keeps them.
        /// </summary>
        protected virtual void CreateTownMaps()
        {
            CreateMap<Town, TownModel>();
            CreateMap<TownModel, Town>()
                .ForMember(dest => dest.geonameid, mo => mo.Ignore())
                .ForMember(dest => dest.City, mo => mo.Ignore());
        }
        /// <summary>
        /// Only a descriptor-to-model map is defined here, so this profile cannot turn a
        /// PluginModel back into a PluginDescriptor. The ignored members stay at their defaults
        /// after mapping, and any caller that needs them must set them itself. CustomProperties is
        /// ignored here explicitly as well as by the constructor hook.
        /// </summary>
        protected virtual void CreatePluginMaps()
        {
            CreateMap<PluginDescriptor, PluginModel>()
                .ForMember(dest => dest.ConfigurationUrl, mo => mo.Ignore())
                .ForMember(dest => dest.CanChangeEnabled, mo => mo.Ignore())
                .ForMember(dest => dest.IsEnabled, mo => mo.Ignore())
                .ForMember(dest => dest.LogoUrl, mo => mo.Ignore())
                .ForMember(dest => dest.Locales, mo => mo.Ignore())
                .ForMember(dest => dest.Version, mo => mo.Ignore())
                .ForMember(dest => dest.CustomProperties, mo => mo.Ignore());
        }
        /// <summary>
        /// FriendlyName, SystemName and DisplayOrder are not members of the widget itself. They are
        /// read through its PluginDescriptor and flattened onto the model. The remaining ignored
        /// members are left for the caller to fill after mapping. As with plugins, no reverse map
        /// is registered.
        /// </summary>
        protected virtual void CreateWidgetMaps()
        {
            CreateMap<IWidgetPlugin, WidgetModel>()
                .ForMember(dest => dest.FriendlyName, mo => mo.MapFrom(src => src.PluginDescriptor.FriendlyName))
                .ForMember(dest => dest.SystemName, mo => mo.MapFrom(src => src.PluginDescriptor.SystemName))
                .ForMember(dest => dest.DisplayOrder, mo => mo.MapFrom(src => src.PluginDescriptor.DisplayOrder))
                .ForMember(dest => dest.IsActive, mo => mo.Ignore())
                .ForMember(dest => dest.ConfigurationActionName, mo => mo.Ignore())
                .ForMember(dest => dest.ConfigurationControllerName, mo => mo.Ignore())
                .ForMember(dest => dest.ConfigurationRouteValues, mo => mo.Ignore())
                .ForMember(dest => dest.CustomProperties, mo => mo.Ignore());
        }
        /// <summary>
        /// Both IsPrimary flags stay at their defaults after mapping, so the caller must decide
        /// which currency is primary. The reverse map ignores CreatedOn and UpdatedOn. Mapping a
        /// model onto an existing Currency therefore keeps its stored timestamps, and any new
        /// values have to be set outside the map.
        /// </summary>
        protected virtual void CreateCurrencyMaps()
        {
            CreateMap<Currency, CurrencyItemModel>()
                .ForMember(dest => dest.IsPrimaryExchangeRateCurrency, mo => mo.Ignore())
                .ForMember(dest => dest.IsPrimaryStoreCurrency, mo => mo.Ignore());

            CreateMap<CurrencyItemModel, Currency>()
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore());
        }
        /// <summary>
        /// SendTestEmailTo and IsDefaultEmailAccount are not read from the entity and stay at their
        /// defaults. The reverse map ignores FriendlyName, so mapping a model onto an existing
        /// EmailAccount keeps the stored FriendlyName. A new account gets no FriendlyName from this
        /// map.
        /// </summary>
        protected virtual void CreateEmailAccountMaps()
        {
            CreateMap<EmailAccount, EmailAccountModel>()
                .ForMember(dest => dest.SendTestEmailTo, mo => mo.Ignore())
                .ForMember(dest => dest.IsDefaultEmailAccount, mo => mo.Ignore());

            CreateMap<EmailAccountModel, EmailAccount>()
                .ForMember(dest => dest.FriendlyName, mo => mo.Ignore());
        }
    }
}
