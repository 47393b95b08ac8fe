using Microsoft.AspNetCore.Mvc.Razor;
#pragma warning disable 1591

namespace Angle.Pages.Reports
{
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"695df3d0ff78cd8b4eadc5c40973fc0301d9b7d7", @"/Views/Reports/TransportOrderKMDifference.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_TransportOrderKMDifference : ReportTMS.Helpers.CustomBaseViewPage<ReportTMS.Models.Reports.TransportOrderKMDifferenceReportModel>
    {
    }
}
#pragma warning restore 1591
