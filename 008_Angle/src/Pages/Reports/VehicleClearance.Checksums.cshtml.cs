#pragma warning disable 1591

namespace Angle.Pages.Reports
{
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Localization;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.Extensions.Options;
    using ReportTMS;
    using ReportTMS.Models;
    using ReportTMS.Helpers;
    using ReportTMS.Settings;
    
    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ec59ef254c69fb0d1cfd81c6739886970ff79443", @"/Views/Reports/VehicleClearance.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_VehicleClearance : ReportTMS.Helpers.CustomBaseViewPage<ReportTMS.Models.Reports.TransportVehicleClearanceReportModel>
    {
    }
}
#pragma warning restore 1591
