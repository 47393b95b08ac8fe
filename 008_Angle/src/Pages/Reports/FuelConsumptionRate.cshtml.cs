/*
 * Renders the page head for the fuel consumption rate report. It reads the request culture, builds
 * a culture dropdown list and stores it with the report name, title, report id and target
 * controller and action in ViewBag for the layout to use. It then sets a blank layout and emits a
 * stylesheet link through the link tag helper. Last, it writes an Excel export dropdown button
 * built by AuthorizeAngleGridExportAction from the controller, the chosen action and a callback
 * that writes the button's icon and label.
 */
#pragma checksum "/Views/Reports/FuelConsumptionRate.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "b45c722f421742ff133c24b53d9ca8d5aaae86b1"
namespace Angle.Pages.Reports {
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Localization;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    using Angle.Constants;

    #line default
    #line hidden
    #nullable disable
    using Angle.Controllers;

    #line default
    #line hidden
    #nullable disable
    using Angle.DataModels;

    #line default
    #line hidden
    #nullable disable
    using Angle.DataModels.Constants;

    #line default
    #line hidden
    #nullable disable
    using Angle.Extensions;

    #line default
    #line hidden
    #nullable disable
    using Angle.Helpers;

    #line default
    #line hidden
    #nullable disable
    using Angle.Helpers.CustomTagHelpers;

    #line default
    #line hidden
    #nullable disable
    using Angle.Helpers.Selectors;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.Account;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.Admin;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.AlertCustomization;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.Chat;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.Crsc;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.Fleet;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.Layout;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.Legs;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.Planning;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.Profile;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.ProfileVessel;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.Reports;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.Unit;

    #line default
    #line hidden
    #nullable disable
    using Angle.Models.Vessel;

    #line default
    #line hidden
    #nullable disable
    using Angle.Services;

    #line default
    #line hidden
    #nullable disable
    using Angle.ViewHelpers;

    #nullable restore
    using ReportTMS.ViewHelpers.Infrastructure;

    #line default
    #line hidden
    #nullable disable
    using Angle.ViewHelpers.Common;

    #nullable restore
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    using System.Linq;

    #line default
    #line hidden
    #nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", "b45c722f421742ff133c24b53d9ca8d5aaae86b1", @"/Views/Reports/FuelConsumptionRate.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", "eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_FuelConsumptionRate : ReportTMS.Helpers.CustomBaseViewPage<ReportTMS.Models.Reports.FuelConsumptionRateReportModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page in source order. The code block runs before any markup, so the ViewBag
        /// values and the Layout choice are set before the layout page is rendered.
        /// </summary>
        async public override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral(" ");
#nullable restore
#line (2,3)-(20,1) "/Views/Reports/FuelConsumptionRate.cshtml"
 // The request culture feature must be present: this line and the list builder below dereference
 // it without a null check.
 var requestCulture = Context.Features.Get<IRequestCultureFeature>();
// The current UI culture name is kept here, while the list below marks its selected item by the
// formatting culture. If the UI culture is fr-FR and the culture is en-US, the en-US entry is the
// one selected.
var selectedCultureValue = requestCulture.RequestCulture.UICulture.Name;
var cultureList = (CultureHelper.GetImplementedAbbreviatedCultures()
    .Select(c => new SelectListItem
    {
        Value = c.Name,
        Text = c.DisplayName,
        Selected = c.Name == requestCulture.RequestCulture.Culture.Name
    }).ToList());

    ViewBag.ReportName = Model.LocalizedReportName;
    ViewBag.Controller = ApplicationControllers.Reports;
    ViewBag.Action = ActionNames.ViewEmpty;
    // A title set earlier is kept. Otherwise a report name of "Fuel Rate" gives the title "Fuel
    // Rate | Angle".
    if (ViewBag?.Title?.ToString() == null)
    {
        ViewBag.Title = $"{ViewBag.ReportName} | Angle";
    }

    // The report id is stored as an int, so later readers of ViewBag.ReportId can cast it back to
    // int.
    ViewBag.ReportId = (int)Model.ReportId;
    ViewBag.CultureList = cultureList;
    ViewBag.SelectedCultureValue = selectedCultureValue;
    // The layout is set inside the view body, and this value also drives the export action choice
    // further down.
    Layout = "BlankLayout.cshtml";

#line default
#line hidden
#nullable disable
            WriteLiteral(" ");
            // Opens a tag helper scope for a self-closing link element. The string argument
            // identifies this tag instance.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("link", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "86f84214e21beb3857df8a3036d25c0f2c4fbb7b5158", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_LinkTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.LinkTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_LinkTagHelper);
            #nullable restore
#line (22,62)-(22,91) "/Views/Reports/FuelConsumptionRate.cshtml"
// Href resolves the leading "~" against the application's base path.
__Microsoft_AspNetCore_Mvc_TagHelpers_LinkTagHelper.Href = Href("~/css/sails.css");

#line default
#line hidden
#nullable disable
            __tagHelperStringValueBuffer = "stylesheet";
            // The rel attribute is written raw in double quotes alongside the attributes the tag
            // helper produces.
            __tagHelperExecutionContext.AddHtmlAttribute("rel", Html.Raw(__tagHelperStringValueBuffer), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // When the tag helper has not set any content itself, its default content is filled in
            // before output.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Closing the scope restores the outer context, so the next tag helper starts with its
            // own state.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n\r\n");
#nullable restore
#line (24,7)-(24,14) "/Views/Reports/FuelConsumptionRate.cshtml"
// ViewBag values are dynamic, so they are cast to string for the call. Layout is
// "BlankLayout.cshtml", which matches none of the three FPO paths, so the action passed is
// ViewBag.Action, set above to ActionNames.ViewEmpty. The ActionNames.View branch applies only
// when Layout is one of those paths.
Write(Html.AuthorizeAngleGridExportAction((string)ViewBag.Controller, (string)((Layout != "~/Views/Reports/FPO1.cshtml" && Layout != "~/Views/Reports/FPO2.cshtml" && Layout != "~/Views/Reports/IMOFPO.cshtml") ? ViewBag.Action : ActionNames.View), ExportFiles.Excel,
        async () =>
        {
            // This callback supplies the button body: an Excel icon, a non-breaking space and the
            // localized "web.report.common.excel" text.
            WriteLiteral("<i class=\"far fa-file-excel\"></i>&nbsp;");
            Write(Localize("web.report.common.excel", System.Array.Empty<object>()));
        },
		new { @class="btn btn-primary btn-sm dropdown-toggle float-right ml-1 mt-n1", data_toggle="dropdown", aria_haspopup="true", aria_expanded="false" }));

#line default
#line hidden
#nullable disable
        }
        #pragma warning restore 1998
    }
}
