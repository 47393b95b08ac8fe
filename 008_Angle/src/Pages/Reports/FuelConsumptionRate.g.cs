namespace Angle.Pages.Reports
{
    #pragma warning disable 1591

    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"b45c722f421742ff133c24b53d9ca8d5aaae86b1", @"/Views/Reports/FuelConsumptionRate.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_FuelConsumptionRate : ReportTMS.Helpers.CustomBaseViewPage<ReportTMS.Models.Reports.FuelConsumptionRateReportModel>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
