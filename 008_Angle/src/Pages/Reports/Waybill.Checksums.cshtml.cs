#pragma warning disable 1591

namespace Angle.Pages.Reports
{
    #line hidden
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "D:\ReportTMS_VS2019\Tms\Angle.Pages\Views\_ViewImports.cshtml"
using ReportTMS;

#line default
#line hidden
#line 2 "D:\ReportTMS_VS2019\Tms\Angle.Pages\Views\_ViewImports.cshtml"
using ReportTMS.Models;

#line default
#line hidden
#line 3 "D:\ReportTMS_VS2019\Tms\Angle.Pages\Views\_ViewImports.cshtml"
using ReportTMS.Models.Reports;

#line default
#line hidden
#line 3 "D:\ReportTMS_VS2019\Tms\Angle.Pages\Views\Reports\Waybill.cshtml"

#line default
#line hidden
#line 1 "D:\ReportTMS_VS2019\Tms\Angle.Pages\Views\Reports\Waybill.cshtml"
using Microsoft.Extensions.Localization;

#line default
#line hidden
#line 2 "D:\ReportTMS_VS2019\Tms\Angle.Pages\Views\Reports\Waybill.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"43d33aad63c65ffaa6cae2ca02d1bae7caed14ca", @"/Views/Reports/Waybill.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_Waybill : global::ReportTMS.Helpers.CustomBaseViewPage<WaybillReportModel>
    {
    }
}
#pragma warning restore 1591
