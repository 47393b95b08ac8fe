namespace Angle.Pages.Reports
{
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.Extensions.Localization;
    #nullable restore
    #line 1 "/Views/Reports/VehicleClearance.cshtml"
    using Microsoft.AspNetCore.Authorization;
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 2 "/Views/Reports/VehicleClearance.cshtml"
    using Microsoft.AspNetCore.Mvc.Localization;
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 3 "/Views/Reports/VehicleClearance.cshtml"
    using ReportTMS.Models.ViewModels;
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 4 "/Views/Reports/VehicleClearance.cshtml"
    using ReportTMS.Helpers;
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 5 "/Views/Reports/VehicleClearance.cshtml"
    using ReportTMS.Models.Reports;
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 6 "/Views/Reports/VehicleClearance.cshtml"
    using GarmeFen.Helpers;
    
    #line default
    #line hidden
    #nullable disable
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ec59ef254c69fb0d1cfd81c6739886970ff79443", @"/Views/Reports/VehicleClearance.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_VehicleClearance : CustomBaseViewPage<TransportVehicleClearanceReportModel>
    {
    }
}
#pragma warning restore 1591
