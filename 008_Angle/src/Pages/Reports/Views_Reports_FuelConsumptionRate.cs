/*
 * Writes the stylesheet link elements for a view page whose model is
 * FuelConsumptionRateReportModel. RenderStyleLinksAsync mixes literal whitespace with seven calls
 * to RenderLinkAsync. Each call opens a tag-helper scope for one "link" element, attaches a
 * URL-resolution tag helper and two attributes, runs it, and writes the result. RenderLinkAsync
 * sets the shared __tagHelperExecutionContext field at the start of each call and resets it at the
 * end. Calls must therefore run one after another, each awaited before the next starts.
 */
#pragma warning disable 1591

namespace Angle.Pages.Reports
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Mvc.Localization;
    using System.Security.Claims;
    using ReportTMS;
    using ReportTMS.Models;
    using ReportTMS.Models.Account;
    using ReportTMS.Models.ManageViewModels;
    using ReportTMS.Models.HomeModels;
    using ReportTMS.Models.AdminPageModel;
    using ReportTMS.Models.UserPage;
    using ReportTMS.Models.AutpatrolResponseModel;
    using ReportTMS.Models.DefiningAdressResponseModels;
    using ReportTMS.Models.VehicleReportsCommands.ReportModels;
    using ReportTMS.Extensions;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"b45c722f421742ff133c24b53d9ca8d5aaae86b1", @"/Views/Reports/FuelConsumptionRate.cshtml")]
    public partial class Views_Reports_FuelConsumptionRate : ReportTMS.Helpers.CustomBaseViewPage<ReportTMS.Models.Reports.FuelConsumptionRateReportModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Emits the links in a fixed order, and every call passes __tagHelperAttribute_7. It is
        /// the first attribute for the three start-tag-only links and the second for the four
        /// self-closing ones. The literal writes between calls only add line breaks and indentation
        /// to the HTML source.
        /// </summary>
        private async global::System.Threading.Tasks.Task RenderStyleLinksAsync()
        {
            WriteLiteral("\r\n        ");
            await RenderLinkAsync(global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagOnly, "b45c722f421742ff133c24b53d9ca8d5aaae86b167579", __tagHelperAttribute_7, __tagHelperAttribute_8);
            WriteLiteral("\r\n        ");
            await RenderLinkAsync(global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagOnly, "b45c722f421742ff133c24b53d9ca8d5aaae86b168823", __tagHelperAttribute_7, __tagHelperAttribute_9);
            WriteLiteral("\r\n        ");
            await RenderLinkAsync(global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagOnly, "b45c722f421742ff133c24b53d9ca8d5aaae86b170067", __tagHelperAttribute_7, __tagHelperAttribute_10);
            WriteLiteral("\r\n        ");
            // From here on, SelfClosing mode writes each element with a trailing slash instead of
            // as a bare start tag.
            await RenderLinkAsync(global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "b45c722f421742ff133c24b53d9ca8d5aaae86b171312", __tagHelperAttribute_11, __tagHelperAttribute_7);
            WriteLiteral("\r\n        ");
            await RenderLinkAsync(global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "b45c722f421742ff133c24b53d9ca8d5aaae86b172556", __tagHelperAttribute_12, __tagHelperAttribute_7);
            WriteLiteral("\r\n");
            WriteLiteral("        ");
            await RenderLinkAsync(global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "b45c722f421742ff133c24b53d9ca8d5aaae86b173839", __tagHelperAttribute_16, __tagHelperAttribute_7);
            WriteLiteral("\r\n        ");
            await RenderLinkAsync(global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "b45c722f421742ff133c24b53d9ca8d5aaae86b175083", __tagHelperAttribute_14, __tagHelperAttribute_7);
            WriteLiteral("\r\n    ");
        }

        /// <summary>
        /// The caller supplies the tag mode, a distinct uniqueId for the scope, and the two HTML
        /// attributes, which are added in the order given.
        /// </summary>
        private async global::System.Threading.Tasks.Task RenderLinkAsync(global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode tagMode, string uniqueId, global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute firstAttribute, global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute secondAttribute)
        {
            // The body delegate is empty because a link element has no child content.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("link", tagMode, uniqueId, async() => {
            }
            );
            // Each link gets its own UrlResolutionTagHelper instance, so no state carries over
            // from the previous element.
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(firstAttribute);
            __tagHelperExecutionContext.AddHtmlAttribute(secondAttribute);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // Only when no tag helper has replaced the content is the element's own (empty) child
            // content rendered into the output.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // End closes this element's scope and replaces the shared context field. Without it,
            // the field would still refer to this link when the next one begins.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
