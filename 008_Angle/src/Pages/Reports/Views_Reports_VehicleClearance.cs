/*
 * Declares a view page bound to TransportVehicleClearanceReportModel through CustomBaseViewPage,
 * with SHA1 checksum attributes linking it to the vehicle clearance view and the view imports
 * file. Its only member, ExecuteAsync, has an empty body, so running this page writes no output.
 * Warning 1591, for public members without XML documentation comments, is switched off across the
 * file and restored at its end.
 */
#pragma warning disable 1591

namespace Angle.Pages.Reports
{
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Razor;
    using global::ReportTMS;
    using global::ReportTMS.Helpers;
    using global::ReportTMS.Models;
    using global::ReportTMS.Models.DLTransaction;
    using global::ReportTMS.Models.DTO.EICModule;
    using global::ReportTMS.Models.DTO.EICModule.CODList;
    using global::ReportTMS.Models.DTO.EICModule.DpEicPayment;
    using global::ReportTMS.Models.DTO.EICModule.EicList;
    using global::ReportTMS.Models.DTO.EICModule.EicMdSubMain;
    using global::ReportTMS.Models.EAD;
    using global::ReportTMS.Models.Reports;
    using global::ReportTMS.Models.VIN;
#nullable restore
#line 1 "D:\ReportTMS\Segregation-TMS\SourceGenerationCore.TMS\Helpers\Views\Reports\VehicleClearance.cshtml"

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ec59ef254c69fb0d1cfd81c6739886970ff79443", @"/Views/Reports/VehicleClearance.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_VehicleClearance : CustomBaseViewPage<TransportVehicleClearanceReportModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Warning 1998 is suppressed here because the method is async but never awaits. With the
        /// empty body, the returned task completes at once, having rendered nothing.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
