namespace Angle.Pages.Reports
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.Extensions.Localization;
    using ReportTMS;
    using ReportTMS.Helpers;
    using ReportTMS.Models;
    using ReportTMS.Models.Reports;
    
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ac19c0b0f772754fc9f765b88dd21e26e036c50e", @"/Views/Reports/VehicleEntryLeave.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_VehicleEntryLeave : ReportTMS.Helpers.CustomBaseViewPage<ReportTMS.Models.Reports.VehicleEntryLeaveReportModel>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
