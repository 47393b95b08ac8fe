using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;

namespace ReportTMS
{
    /// <summary>
    /// The report site's host; Angle.Startup configures it, appsettings.json holds DbConnString
    /// and the address it listens on.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder => webBuilder.UseStartup<Angle.Startup>())
                .Build()
                .Run();
        }
    }
}
