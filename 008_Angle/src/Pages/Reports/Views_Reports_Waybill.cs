/*
 * Builds a dropdown entry for the waybill report view from a culture, marking it selected when it
 * matches the culture of the current request.
 */
namespace Angle.Pages.Reports
{
    using System.Globalization;
    using Microsoft.AspNetCore.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;

    public partial class Views_Reports_Waybill : ReportTMS.Helpers.CustomBaseViewPage<ReportTMS.Models.Reports.WaybillReportModel>
    {
        private static SelectListItem CreateCultureItem(CultureInfo culture, IRequestCultureFeature requestCulture)
        {
            // Selection needs the culture names to match exactly, so "en-US" matches only "en-US"
            // and not "en"; the value is the name and the visible text is the display name.
            return new SelectListItem
            {
                Value = culture.Name,
                Text = culture.DisplayName,
                Selected = culture.Name == requestCulture.RequestCulture.Culture.Name
            };
        }
    }
}
