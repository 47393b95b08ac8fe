using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using Autofac.Integration.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Data;
using CaldeTec.Services.CronJobs;
using CaldeTec.Services.Tasks;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Infrastructure.Observers;
using FluentValidation.Mvc;
using Melritor.Observer.Concrete;

namespace CaldeTec.Web
{
    /// <summary>
    /// The admin program: readies the database, builds the container, sets up MVC and starts the
    /// background tasks and the transport order observers
    /// </summary>
    public class MvcApplication : HttpApplication
    {
        #region Methods

        /// <summary>
        /// Registers the routes: the named ones the code redirects to or e-mails links to, then the default one
        /// </summary>
        /// <param name="routes">Routes</param>
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.MapRoute("HomePage", "", new { controller = "Home", action = "Index" }, new[] { "CaldeTec.Web.Controllers" });
            routes.MapRoute("UserInfo", "user/info", new { controller = "User", action = "Info" }, new[] { "CaldeTec.Web.Controllers" });
            routes.MapRoute("PasswordRecoveryConfirm", "sifremi-unuttum/onay", new { controller = "User", action = "PasswordRecoveryConfirm" }, new[] { "CaldeTec.Web.Controllers" });
            routes.MapRoute("AccountActivation", "aktivasyon", new { controller = "User", action = "AccountActivation" }, new[] { "CaldeTec.Web.Controllers" });
            routes.MapRoute("UserChangePassword", "user/changepassword", new { controller = "User", action = "ChangePassword" }, new[] { "CaldeTec.Web.Controllers" });
            routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Home", action = "Index", id = UrlParameter.Optional }, new[] { "CaldeTec.Web.Controllers" });
        }

        /// <summary>
        /// Runs the request in the working language's culture (dates and numbers are written and read the Turkish
        /// way); set after authentication, as Mono drops the sign-in cookie when tr-TR is in force while it reads it
        /// </summary>
        protected void Application_AuthenticateRequest(object sender, System.EventArgs e)
        {
            var language = EngineContext.Current.Resolve<IWorkContext>().WorkingLanguage;
            if (!string.IsNullOrEmpty(language?.LanguageCulture))
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(language.LanguageCulture);
        }

        /// <summary>
        /// Starts the application
        /// </summary>
        protected void Application_Start()
        {
            // database: schema, SQL objects and seed rows on first start
            new MariaDbDataProvider().InitDatabase(ConfigurationManager.ConnectionStrings[Framework.DependencyRegistrar.ConnectionStringName].ConnectionString);

            // forms authentication's settings (Timeout ...) are read from Web.config before a service reads them
            FormsAuthentication.Initialize();

            // container (every IDependencyRegistrar) and startup tasks
            var engine = EngineContext.Initialize();
            DependencyResolver.SetResolver(new AutofacDependencyResolver(engine.ContainerManager.Container));

            // MVC
            ViewEngines.Engines.Clear();
            ViewEngines.Engines.Add(new RazorViewEngine());
            RegisterRoutes(RouteTable.Routes);
            DataAnnotationsModelValidatorProvider.AddImplicitRequiredAttributeForValueTypes = false;
            ModelValidatorProviders.Providers.Add(new FluentValidationModelValidatorProvider(new AppValidatorFactory()));

            // background tasks
            TaskManager.Instance.Initialize();
            TaskManager.Instance.Start();
            CronJobManager.Initialize();

            // transport order observers (UETDS update and cancel notifications)
            var transportOrderObservable = ObservableObjectFactory<TransportOrder>.Initialize().GetInstance();
            transportOrderObservable.SetObserver<TransportOrderEntityUpdatedObserver>();
            transportOrderObservable.SetObserver<TransportOrderEntityCanceledObserver>();
        }

        #endregion
    }
}
