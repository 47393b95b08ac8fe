/*
 * Wires the web layer's controllers, model factories and one generic helper into an Autofac
 * container, so each receives the cache manager registered under the name "app_cache_static"
 * instead of an unnamed ICacheManager. Register only records recipes on the ContainerBuilder and
 * resolves nothing. The typeFinder and config arguments go unused. Controllers are registered by
 * concrete type with Autofac's default lifetime. Factories are exposed through their interfaces,
 * the helper through its own generic type, and these instances are shared within a lifetime scope.
 */
using Autofac;
using Autofac.Core;
using CaldeTec.Core.Caching;
using CaldeTec.Core.Configuration;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Infrastructure.DependencyManagement;
using CaldeTec.Web.Controllers;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Factories.Concrete;

namespace CaldeTec.Web.Infrastructure
{
    /// <summary>
    /// Bağımlılık Kaydedici
    /// </summary>
    public class DependencyRegistrar : IDependencyRegistrar
    {
        /// <summary>
        /// Tüm bağımlılıkları kaydet
        /// </summary>
        /// <param name="builder">Kapsayıcı Oluşturucu</param>
        /// <param name="typeFinder">Tip Bulucu</param>
        /// <param name="config">Yapılandırma</param>
        public virtual void Register(ContainerBuilder builder, ITypeFinder typeFinder, AppConfig config)
        {
            // ResolvedParameter.ForNamed matches constructor parameters by type, so every
            // ICacheManager argument of the controller is taken from the "app_cache_static"
            // registration. Its other parameters resolve normally. No lifetime call is made, so
            // Autofac builds a new controller on each resolution. No As call is made, so the
            // controller is available only as its own concrete type.
            builder.RegisterType<CountryController>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static"));
            // A new controller that needs the static cache needs a line like this one. Without it,
            // its ICacheManager argument resolves without the name, from whichever unnamed
            // ICacheManager registration the container holds.
            builder.RegisterType<CommonController>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static"));
            // The same recipe as the two lines above. The ordering among these three controller
            // lines has no effect, because each registers a different type.
            builder.RegisterType<HomeController>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static"));

            //Cache
            builder.RegisterType<AccountingModelFactory>().As<IAccountingModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            // InstancePerLifetimeScope creates one factory per lifetime scope and hands it to
            // every consumer resolved in that scope. Any state the factory keeps is therefore
            // shared inside the scope but not across scopes. The root container is itself a scope,
            // so resolving from it keeps a single long-lived instance.
            builder.RegisterType<BankAccountModelFactory>().As<IBankAccountModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            // The As call exposes this factory only under its interface, so consumers should
            // depend on ICompanyCategoryModelFactory rather than on the concrete class.
            builder.RegisterType<CompanyCategoryModelFactory>().As<ICompanyCategoryModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            // If another registration of ICompanyModelFactory runs after this one, Autofac makes
            // the later one the default. The order in which registrars execute then decides which
            // implementation consumers receive.
            builder.RegisterType<CompanyModelFactory>().As<ICompanyModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<DashboardPanelModelFactory>().As<IDashboardPanelModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<LanguageItemModelFactory>().As<ILanguageItemModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<MaterialModelFactory>().As<IMaterialModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<MaterialProductGroupModelFactory>().As<IMaterialProductGroupModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<MembershipModelFactory>().As<IMembershipModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<MessageTemplateModelFactory>().As<IMessageTemplateModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            // WithParameter only affects constructor arguments. No property injection is enabled,
            // so an ICacheManager property on the factory would not be filled by this
            // registration.
            builder.RegisterType<ReportModelFactory>().As<IReportModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<TransportDestinationModelFactory>().As<ITransportDestinationModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<TransportOrderModelFactory>().As<ITransportOrderModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<TransportRequestBiddingModelFactory>().As<ITransportRequestBiddingModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<TransportRequestModelFactory>().As<ITransportRequestModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<TransportVehicleModelFactory>().As<ITransportVehicleModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<UserMessageModelFactory>().As<IUserMessageModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<UserModelFactory>().As<IUserModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<CurrentAccountModelFactory>().As<ICurrentAccountModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<CurrentAccountTransactionModelFactory>().As<ICurrentAccountTransactionModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            // A named parameter only applies when the constructor actually takes an ICacheManager.
            // If the constructor has no such parameter, the parameter is ignored without error, so
            // this line is harmless either way.
            builder.RegisterType<TransportDestinationDistanceFactory>().As<ITransportDestinationDistanceFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            // This open generic registration lets Autofac close GenericHelper<> for any type
            // argument on request, and each closed type is exposed as itself. Each closed type is
            // a separate service: within one scope, GenericHelper<A> and GenericHelper<B> are two
            // instances, while two requests for GenericHelper<A> share one.
            builder.RegisterGeneric(typeof(GenericHelper<>)).As(typeof(GenericHelper<>)).WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<RegionModelFactory>().As<IRegionModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<BonusModelFactory>().As<IBonusModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<TrailerModelFactory>().As<ITrailerModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<FuelConsumptionRateModelFactory>().As<IFuelConsumptionRateModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<TransportVehicleWageModelFactory>().As<ITransportVehicleWageModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<BonusDetailModelFactory>().As<IBonusDetailModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<ExpenseTypeModelFactory>().As<IExpenseTypeModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<FreightPriceModelFactory>().As<IFreightPriceModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            // This follows the same shape as the other factories: interface exposure, the named
            // static cache for its ICacheManager argument, and one instance per lifetime scope.
            builder.RegisterType<UETDSTransportNotificationModelFactory>().As<IUETDSTransportNotificationModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<FuelPriceCustomerModelFactory>().As<IFuelPriceCustomerModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<CustomerRateCardModelFactory>().As<ICustomerRateCardModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<TransportVehicleClearanceModelFactory>().As<ITransportVehicleClearanceModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            // Every factory here receives the same named ICacheManager registration. Whether
            // entries written by one factory are visible to another depends on that shared
            // registration's own lifetime, which this file does not set.
            builder.RegisterType<CustomerModelFactory>().As<ICustomerModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<FormulaModelFactory>().As<IFormulaModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<CompanyApiModelFactory>().As<ICompanyApiModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<TransportVehicleExpenseModelFactory>().As<ITransportVehicleExpenseModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            // This registration needs nothing from the two factories around it. Autofac resolves
            // constructor dependencies when a factory is requested, not in registration order, so
            // these lines can be reordered freely.
            builder.RegisterType<CustomerClearanceModelFactory>().As<ICustomerClearanceModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<CustomerInvoiceModelFactory>().As<ICustomerInvoiceModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<PromotionModelFactory>().As<IPromotionModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<DriverModelFactory>().As<IDriverModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<SettingsModelFactory>().As<ISettingsModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            // Like the distance factory above, this one registers under an interface without
            // "Model" in its name. It still receives the named cache and the per-scope lifetime.
            builder.RegisterType<TransportDestinationPaidRoadFactory>().As<ITransportDestinationPaidRoadFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            builder.RegisterType<FuelUnitPriceModelFactory>().As<IFuelUnitPriceModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
            // Any factory added after this line must repeat both the WithParameter and
            // InstancePerLifetimeScope calls. Dropping the first makes its cache argument resolve
            // without the name. Dropping the second creates a new factory on every resolution, so
            // nothing is shared within a scope.
            builder.RegisterType<TransportOrderStandartExpenseModelFactory>().As<ITransportOrderStandartExpenseModelFactory>().WithParameter(ResolvedParameter.ForNamed<ICacheManager>("app_cache_static")).InstancePerLifetimeScope();
        }

        /// <summary>
        /// Sıralama
        /// </summary>
        public int Order => 2;
    }
}
