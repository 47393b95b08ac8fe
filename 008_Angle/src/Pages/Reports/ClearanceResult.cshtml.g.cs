#pragma checksum "/Views/Reports/ClearanceResult.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "eee8228b93b58c92fe2e7a5f88a6f57625e6d5cb"
namespace Angle.Pages.Reports
{
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Abstractions;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    #line 1 "/Views/_ViewImports.cshtml"
    using ReportTMS;

    #line default
    #line hidden
    #line 2 "/Views/_ViewImports.cshtml"
    using ReportTMS.Models;

    #line default
    #line hidden
    #line 3 "/Views/_ViewImports.cshtml"
    using ReportTMS.Models.Reports;

    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eee8228b93b58c92fe2e7a5f88a6f57625e6d5cb", @"/Views/Reports/ClearanceResult.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public class Views_Reports_ClearanceResult : ReportTMS.Helpers.CustomBaseViewPage<ReportTMS.Models.Reports.ClearanceResultReportModel>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
