/*
 * Configures the web app. The constructor copies the connection string into a static helper before
 * ConfigureServices registers the MariaDB context with it. The published languages are then read
 * once at startup and become the supported request cultures. Configure then orders the pipeline so
 * that localization, cookie authentication and authorization run between routing and the
 * controller endpoints.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Localization;
using ReportTMS.Helpers;
using ReportTMS.Models.EfContext;
using ReportTMS.Services;
using System.Linq;
using System.Globalization;

namespace Angle
{
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;

            // This must be set before ConfigureServices runs, because AddDbContext reads this
            // static value rather than Configuration.
            DatabaseHelper.ConnectionString = configuration.GetSection("DbConnString").Value;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            services.AddDbContext<ReportTMSContext>(options => options.UseMySql(DatabaseHelper.ConnectionString, new MariaDbServerVersion(new System.Version(10, 11))), ServiceLifetime.Scoped);
            services.AddScoped<IGlobalService, GlobalService>();

            services.AddMemoryCache();
            services.AddLocalization();
            // Removes the limit on the number of form values, so posts with very many fields are
            // not rejected.
            services.Configure<FormOptions>(options => options.ValueCountLimit = int.MaxValue);
            services.AddRazorPages().AddViewLocalization();

            services.AddAuthentication("Cookies")
                .AddCookie("Cookies", options =>
                {
                    // Unauthenticated requests are sent to /Auth/Login, with the original URL in a
                    // ReturnPath query value.
                    options.ReturnUrlParameter = "ReturnPath";
                    options.LoginPath = new PathString("/Auth/Login");
                    options.AccessDeniedPath = new PathString("/Auth/AccessDenied");
                });

            // A separate provider is built so the languages can be read from the database during
            // startup. The database must be reachable then, and the cultures stay fixed for the
            // app's lifetime.
            var serviceProvider = services.BuildServiceProvider();
            var service = serviceProvider.GetRequiredService<IGlobalService>();

            var languages = service.GetLanguages();
            var cultures = languages.Select(x => new CultureInfo(x.LanguageCulture)).ToArray();

            services.Configure<RequestLocalizationOptions>(options =>
            {
                var selectedCulture = cultures.FirstOrDefault(x => x.Name == "tr-TR");
                // tr-TR stays the default even when it is absent from the loaded languages.
                options.DefaultRequestCulture = new RequestCulture(selectedCulture == null ? "tr-TR" : selectedCulture.Name); ;

                options.SupportedCultures = cultures;
                options.SupportedUICultures = cultures;
            });
        }
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }
            else
            {
                app.UseExceptionHandler("/Error");
            }

            app.UseStaticFiles();

            app.UseRouting();

            // Sets each request's UI culture before authentication and the endpoints run;
            // GlobalService resource lookups read that culture.
            app.UseRequestLocalization();
            app.UseAuthentication();
            app.UseAuthorization();

            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllerRoute(
                    name: "default",
                    pattern: "{controller=Reports}/{action=Default}/{id?}");
            });
        }
    }
}
