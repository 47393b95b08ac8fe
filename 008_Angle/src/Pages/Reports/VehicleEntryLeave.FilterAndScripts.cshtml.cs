/*
 * Renders the filter panel and the scripts section of the vehicle entry and leave report page,
 * within a partial view class typed to VehicleEntryLeaveReportModel. The fieldset method writes
 * four text date inputs filled from Model.Filters and formatted for the caller's culture. It then
 * writes two multi-select lists, for regions and warehouses, whose option order and selected state
 * depend on the current filter arrays, followed by a submit button and a share button. The scripts
 * method emits two environment blocks through the shared tag helper execution context, beginning
 * and ending each scope in turn so the outer context comes back after each block.
 */
namespace Angle.Pages.Reports
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using ReportTMS.Models.Reports;
    using ReportTMS.Helpers;
    using ReportTMS.Models;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ac19c0b0f772754fc9f765b88dd21e26e036c50e", @"/Views/Reports/VehicleEntryLeave.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_VehicleEntryLeave : CustomBaseViewPage<VehicleEntryLeaveReportModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the filter form markup straight to the page output. selectedCultureValue is used
        /// only to pick the date pattern, by exact, case-sensitive equality with "tr-TR". The
        /// method contains no await, which is why warning 1998 is switched off around it.
        /// </summary>
        private async System.Threading.Tasks.Task RenderFilterFieldsetAsync(string selectedCultureValue) {
WriteLiteral("\r\n                <fieldset>\r\n                    <div class=\"form-group row\">\r\n                        <div class=\"col-lg-4\">\r\n                            <p class=\"h6 mb-3 text-center\">");
            // Headings, placeholders, labels and button texts all come from Localize with a
            // resource key, so only input names, ids and CSS classes are fixed text.
            Write(Localize("web.report.Vehicle.Entry.Date.Range"));
            WriteLiteral(@"</p>
                            <div class=""form-group row mb-4"">
                                <div class=""col-lg-6 mb-1"">
                                    <div class=""input-group date"">
                                        <input class=""form-control"" type=""text"" name=""VehicleEntryStartDate""");
            BeginWriteAttribute("value", " value=\"", 1312, "\"", 1550, 1);
// A null start date gives an empty value. Otherwise "tr-TR" gets day-first dd.MM.yyyy and every
// other culture value, null included, gets month-first MM.dd.yyyy, so day 5 of month 3 renders as
// 05.03.yyyy or as 03.05.yyyy. Changing the pattern here changes the text posted back under
// VehicleEntryStartDate.
WriteAttributeValue("", 1320, Html.Raw((Model.Filters.VehicleEntryStartDate?.ToString(selectedCultureValue == "tr-TR" ? "dd.MM.yyyy" : "MM.dd.yyyy") ?? string.Empty)), 1320, 230, false);
            EndWriteAttribute();
            BeginWriteAttribute("placeholder", " placeholder=\"", 1551, "\"", 1605, 1);
WriteAttributeValue("", 1565, Localize("web.report.Entry.Start.Date"), 1565, 40, false);
            EndWriteAttribute();
            WriteLiteral(@" autocomplete=""off"">
                                        <span class=""input-group-append input-group-addon"">
                                            <span class=""input-group-text fas fa-calendar-alt""></span>
                                        </span>
                                    </div>
                                </div>
                                <div class=""col-lg-6 mb-1"">
                                    <div class=""input-group date"">
                                        <input class=""form-control"" type=""text"" name=""VehicleEntryEndDate""");
            BeginWriteAttribute("value", " value=\"", 2193, "\"", 2427, 1);
// Same null and culture rule as the entry start date, applied to the end of the entry range.
WriteAttributeValue("", 2201, Html.Raw((Model.Filters.VehicleEntryEndDate?.ToString(selectedCultureValue == "tr-TR" ? "dd.MM.yyyy" : "MM.dd.yyyy") ?? string.Empty)), 2201, 226, false);
            EndWriteAttribute();
            BeginWriteAttribute("placeholder", " placeholder=\"", 2428, "\"", 2480, 1);
WriteAttributeValue("", 2442, Localize("web.report.Entry.End.Date"), 2442, 38, false);
            EndWriteAttribute();
            WriteLiteral(@" autocomplete=""off"">
                                        <span class=""input-group-append input-group-addon"">
                                            <span class=""input-group-text fas fa-calendar-alt""></span>
                                        </span>
                                    </div>
                                </div>
                            </div>
                        </div>
                        <div class=""col-lg-4"">
                            <p class=""h6 mb-3 text-center"">");
            Write(Localize("web.report.Vehicle.Leave.Date.Range"));
            WriteLiteral(@"</p>
                            <div class=""form-group row mb-4"">
                                <div class=""col-lg-6 mb-1"">
                                    <div class=""input-group date"">
                                        <input class=""form-control"" type=""text"" name=""VehicleLeaveStartDate""");
            BeginWriteAttribute("value", " value=\"", 3362, "\"", 3600, 1);
// The leave range uses the identical formatting, so all four date fields post text in one pattern
// for a given culture.
WriteAttributeValue("", 3370, Html.Raw((Model.Filters.VehicleLeaveStartDate?.ToString(selectedCultureValue == "tr-TR" ? "dd.MM.yyyy" : "MM.dd.yyyy") ?? string.Empty)), 3370, 230, false);
            EndWriteAttribute();
            BeginWriteAttribute("placeholder", " placeholder=\"", 3601, "\"", 3655, 1);
WriteAttributeValue("", 3615, Localize("web.report.Leave.Start.Date"), 3615, 40, false);
            EndWriteAttribute();
            WriteLiteral(@" autocomplete=""off"">
                                        <span class=""input-group-append input-group-addon"">
                                            <span class=""input-group-text fas fa-calendar-alt""></span>
                                        </span>
                                    </div>
                                </div>
                                <div class=""col-lg-6 mb-1"">
                                    <div class=""input-group date"">
                                        <input class=""form-control"" type=""text"" name=""VehicleLeaveEndDate""");
            BeginWriteAttribute("value", " value=\"", 4243, "\"", 4475, 1);
// A null leave end date leaves the field empty and shows only the localized placeholder.
WriteAttributeValue("", 4251, Html.Raw((Model.Filters.VehicleLeaveEndDate?.ToString(selectedCultureValue == "tr-TR" ? "dd.MM.yyyy" : "MM.dd.yyyy") ?? string.Empty)), 4251, 224, false);
            EndWriteAttribute();
            BeginWriteAttribute("placeholder", " placeholder=\"", 4476, "\"", 4528, 1);
WriteAttributeValue("", 4490, Localize("web.report.Leave.End.Date"), 4490, 38, false);
            EndWriteAttribute();
            WriteLiteral(@" autocomplete=""off"">
                                        <span class=""input-group-append input-group-addon"">
                                            <span class=""input-group-text fas fa-calendar-alt""></span>
                                        </span>
                                    </div>
                                </div>
                            </div>
                        </div>
                        <div class=""col-lg-4"">
                            <div class=""form-group row mb-2"">
                                <label class=""col-md-3 col-form-label mb-2"">");
            Write(Localize("Web.Regions"));
            WriteLiteral(@"</label>
                                <div class=""col-xl-6 col-9"">
                                    <select class=""form-control"" name=""Region"" multiple=""multiple"">
");
                                        // Options are sorted ascending by Display. OrderBy is
                                        // lazy, so each of the two loops below re-sorts the single
                                        // list GetList returned here.
                                        var regionOptions = Model.Filters.GetList("Region").OrderBy(a => a.Display);
                                        // Chosen regions are listed first. This pass runs only
                                        // when Region is non-null and non-empty, and writes just
                                        // the options whose Display appears in Region, in sorted
                                        // order. Example: options A, B, C with Region = [C] come
                                        // out as C, then A, B.
                                        if (Model.Filters.Region != null && Model.Filters.Region.Length != 0)
                                        {
                                            foreach (var item in regionOptions)
                                            {
                                                if (Model.Filters.Region.Contains(item.Display))
                                                {
            WriteLiteral("                                                        <");
            WriteLiteral("option ");
            // Inside this pass the condition is always true because of the enclosing Contains
            // check, so every option written here carries selected.
            Write(Model.Filters.Region == null || Model.Filters.Region.Contains(item.Display) ? "selected" : "");
            WriteLiteral(" value=\"");
            // Display is both the posted value and the visible text, so Region holds display
            // names, and the Contains checks compare against those.
            Write(item.Display);
            WriteLiteral("\">");
            Write(item.Display);
            WriteLiteral("</");
            WriteLiteral("option>\r\n");
                                                }
                                            }
                                        }
                                        // The second pass writes each option the first pass
                                        // skipped, so every item is written exactly once across
                                        // both passes. When Region is null, this pass writes all
                                        // options and the ternary below marks each one selected.
                                        // An empty Region array instead writes all options
                                        // unselected.
                                        foreach (var item in regionOptions)
                                        {
                                            if (Model.Filters.Region == null || !Model.Filters.Region.Contains(item.Display))
                                            {
            WriteLiteral("                                                    <");
            WriteLiteral("option ");
            // Here selected appears only when Region is null, since a non-null Region reaches this
            // line only for options it does not contain.
            Write(Model.Filters.Region == null || Model.Filters.Region.Contains(item.Display) ? "selected" : "");
            WriteLiteral(" value=\"");
            Write(item.Display);
            WriteLiteral("\">");
            Write(item.Display);
            WriteLiteral("</");
            WriteLiteral("option>\r\n");
                                            }
                                        }
            WriteLiteral(@"                                    </select>
                                </div>
                            </div>
                            <div class=""form-group row mb-2"">
                                <label class=""col-md-3 col-form-label mb-2"">");
            Write(Localize("Web.TransportVehicleClearance.Fields.SelectedWarehouses"));
            WriteLiteral(@"</label>
                                <div class=""col-xl-6 col-9"">
                                    <select class=""form-control"" name=""Warehouse"" multiple=""multiple"">
");
                                        // Warehouses follow the same two-pass order as regions:
                                        // chosen ones first, then the rest. A null Warehouse array
                                        // marks every option selected and an empty array marks
                                        // none.
                                        var warehouseOptions = Model.Filters.GetList("Warehouse").OrderBy(a => a.Display);
                                        if (Model.Filters.Warehouse != null && Model.Filters.Warehouse.Length != 0)
                                        {
                                            foreach (var item in warehouseOptions)
                                            {
                                                if (Model.Filters.Warehouse.Contains(item.Display))
                                                {
            WriteLiteral("                                                        <");
            WriteLiteral("option ");
            Write(Model.Filters.Warehouse == null || Model.Filters.Warehouse.Contains(item.Display) ? "selected" : "");
            WriteLiteral(" data-region=\"");
            // Unlike region options, each warehouse option also exposes the item's Value as a
            // data-region attribute. Only Display is posted as the value.
            Write(item.Value);
            WriteLiteral("\" value=\"");
            Write(item.Display);
            WriteLiteral("\">");
            Write(item.Display);
            WriteLiteral("</");
            WriteLiteral("option>\r\n");
                                                }
                                            }
                                        }
                                        foreach (var item in warehouseOptions)
                                        {
                                            // Options already written by the chosen-first pass are
                                            // excluded here, which keeps each warehouse from
                                            // appearing twice.
                                            if (Model.Filters.Warehouse == null || !Model.Filters.Warehouse.Contains(item.Display))
                                            {
            WriteLiteral("                                                    <");
            WriteLiteral("option ");
            Write(Model.Filters.Warehouse == null || Model.Filters.Warehouse.Contains(item.Display) ? "selected" : "");
            WriteLiteral(" data-region=\"");
            Write(item.Value);
            WriteLiteral("\" value=\"");
            Write(item.Display);
            WriteLiteral("\">");
            Write(item.Display);
            WriteLiteral("</");
            WriteLiteral("option>\r\n");
                                            }
                                        }
            // Filter is the form's submit button. Its inline click handler first shows a body-wide
            // jQuery LoadingOverlay, then the form posts the date texts and the Region and
            // Warehouse selections under their input names.
            WriteLiteral(@"                                    </select>
                                </div>
                            </div>
                        </div>
                        <div class=""form-group row"">
                            <div class=""col-12"">
                                <button class=""btn btn-primary ml-3"" onclick='$(""body"").LoadingOverlay(""show"", { size: ""40px"" });' type=""submit"" id=""btnFilter""><i class=""fa fa-filter""></i>&nbsp;");
            Write(Localize("Web.Common.Filters"));
            // Share has type button, so it does not submit the form. It has no inline handler
            // here, so only script bound through the btnShare id can give it an action.
            WriteLiteral("</button>\r\n                                <button class=\"btn btn-success ml-3\" type=\"button\" id=\"btnShare\"><i class=\"fa fa-share\"></i>&nbsp;");
            Write(Localize("web.common.share"));
            WriteLiteral("</button>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </fieldset>\r\n            ");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Writes two environment blocks in sequence with the same steps. They differ only in the
        /// attribute object supplying Names and in the id passed to Begin.
        /// </summary>
        private async System.Threading.Tasks.Task RenderScriptsSectionAsync() {
WriteLiteral("\r\n    ");
            // Begin pushes a new execution context for an environment element whose child content
            // delegate is empty, so the block adds no inner markup of its own. Without the
            // matching End below, the second block would be created inside this one.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("environment", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "ac19c0b0f772754fc9f765b88dd21e26e036c50e53723", async() => {
            }
            );
            // A new EnvironmentTagHelper is created and registered with the current context,
            // replacing the instance the shared field held before.
            __Microsoft_AspNetCore_Mvc_TagHelpers_EnvironmentTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.EnvironmentTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_EnvironmentTagHelper);
            // EnvironmentTagHelper renders its content only when the hosting environment name is
            // in the comma-separated Names list. The same attribute is also recorded on the
            // context so the element's attributes are written with it.
            __Microsoft_AspNetCore_Mvc_TagHelpers_EnvironmentTagHelper.Names = (string)__tagHelperAttribute_10.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_10);
            // Running the registered helpers is where the environment check happens and where the
            // element may be suppressed.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // If no helper replaced the content, the child content delegate is run to fill it.
            // That delegate writes nothing here.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writing the output places the element's result in the page. It comes before End so
            // the output still belongs to this context.
            Write(__tagHelperExecutionContext.Output);
            // End pops this scope and returns the enclosing context, which the shared field holds
            // again before the next block begins.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
WriteLiteral("\r\n    ");
            // The second block repeats the same sequence, with __tagHelperAttribute_12 supplying
            // Names instead of __tagHelperAttribute_10.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("environment", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "ac19c0b0f772754fc9f765b88dd21e26e036c50e63723", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_EnvironmentTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.EnvironmentTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_EnvironmentTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_EnvironmentTagHelper.Names = (string)__tagHelperAttribute_12.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_12);
            // As with the first block, this run decides from Names whether this environment
            // element appears at all.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
// A closing line break ends the section after both blocks.
WriteLiteral("\r\n");
        }
    }
}
