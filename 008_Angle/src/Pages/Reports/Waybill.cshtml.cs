/*
 * Sets the page metadata for the waybill report: when the view runs, ExecuteAsync stores a
 * localized title, a page identifier and a sidebar entry name in ViewData under fixed string keys.
 * It writes no markup and reads nothing from the WaybillReportModel it is typed to.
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
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using ReportTMS;
    using ReportTMS.Controllers;
    using ReportTMS.Extensions;
    using ReportTMS.Helpers;
    using ReportTMS.Models;
    using ReportTMS.Models.Account;
    using ReportTMS.Models.Manage;
    using ReportTMS.Models.Grid;
    using ReportTMS.Models.Reports;
    #line 2 "C:\Users\PC\Desktop\New EvriVio 25-8\ReportTMS_chuanhoa_giaodienweb\ReportTMSTests\ReportTMS\Views\Reports\Waybill.cshtml"
    
    #line default
    #line hidden
    #line 3 "C:\Users\PC\Desktop\New EvriVio 25-8\ReportTMS_chuanhoa_giaodienweb\ReportTMSTests\ReportTMS\Views\Reports\Waybill.cshtml"
    using Microsoft.AspNetCore.Mvc.Rendering;
    
    #line default
    #line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"43d33aad63c65ffaa6cae2ca02d1bae7caed14ca", @"/Views/Reports/Waybill.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_Waybill : ReportTMS.Helpers.CustomBaseViewPage<ReportTMS.Models.Reports.WaybillReportModel>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            #line 5 "C:\Users\PC\Desktop\New EvriVio 25-8\ReportTMS_chuanhoa_giaodienweb\ReportTMSTests\ReportTMS\Views\Reports\Waybill.cshtml"
 
            // The title is looked up through Language.T by the key "Report.Waybill" rather than
            // hard-coded.
            ViewData["Title"] = Language.T("Report.Waybill");
            // The page id "waybill" is lowercase while the sidebar value below is capitalized, so
            // any code reading these keys must match each value exactly.
            ViewData["PageId"] = "waybill";
            ViewData["Sidebar_Page"] = "Waybill";

    #line default
    #line hidden

        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
