/*
 * Renders the vehicle entry and leave report page, typed to VehicleEntryLeaveReportModel through
 * CustomBaseViewPage. ExecuteAsync fetches a page title string and writes no markup. Warning 1591,
 * about missing XML documentation on public members, is switched off for the whole file and
 * restored at its end.
 */
#pragma warning disable 1591

namespace Angle.Pages.Reports
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Html;
    #line 2 "..\..\Views\Reports\VehicleEntryLeave.cshtml"
    using ReportTMS.Helpers.TORNEROCustomExtensions.MVCCustomTags;

    #line default
    #line hidden
    #line 3 "..\..\Views\Reports\VehicleEntryLeave.cshtml"
    using ReportTMS.Helpers;

    #line default
    #line hidden
    #line 4 "..\..\Views\Reports\VehicleEntryLeave.cshtml"
    using ReportTMS.Models.Reports;

    #line default
    #line hidden
    #line 1 "..\..\Views\_ViewImports.cshtml"
    using ReportTMS;

    #line default
    #line hidden

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ac19c0b0f772754fc9f765b88dd21e26e036c50e", @"/Views/Reports/VehicleEntryLeave.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_VehicleEntryLeave : ReportTMS.Helpers.CustomBaseViewPage<VehicleEntryLeaveReportModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Declared async though nothing inside awaits, which is why warning 1998 is suppressed
        /// around it; the returned task completes at once.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#line 4 "..\..\Views\Reports\VehicleEntryLeave.cshtml"
  
    // The title comes from L with the key VehicleEntryLeaveOrReport and is kept in a local, so it
    // lasts only for this call.
    string PageTitle = L("VehicleEntryLeaveOrReport");

#line default
#line hidden

        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
