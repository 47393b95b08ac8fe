/*
 * Renders the vehicle clearance report page as HTML and inline script for one request. It sets the
 * page title and the thread's number format, and adds an Excel anchor only for users in the export
 * role. It then writes localized filter headings and a DevExtreme data grid.
 * ViewBag.Columns.APPEND_COLUMN is walked three times: once for keys with the vehicle-clearance
 * prefix, once for keys with the shipment prefix, and once for every other key. The first two
 * passes emit checkbox handlers that load gate lists through AJAX, and the third adds grid
 * columns. The tag-helper scope manager and the execution context are shared fields, so every
 * Begin must be matched by an End.
 */
#pragma warning disable 1591

namespace Angle.Pages.Reports
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    #line 1 "/Views/Reports/VehicleClearance.cshtml"
    using System.Globalization;

    #line default
    #line hidden
    #line 2 "/Views/Reports/VehicleClearance.cshtml"

    #line default
    #line hidden
    #line 3 "/Views/Reports/VehicleClearance.cshtml"
    using System.Linq;

    #line default
    #line hidden
    #line 4 "/Views/Reports/VehicleClearance.cshtml"
    using System.Threading;

    #line default
    #line hidden
    #line 8 "/Views/Reports/VehicleClearance.cshtml"
    using Microsoft.AspNetCore.Http;

    #line default
    #line hidden
    #line 9 "/Views/Reports/VehicleClearance.cshtml"
    using Microsoft.AspNetCore.Http.Extensions;

    #line default
    #line hidden
    #line 11 "/Views/Reports/VehicleClearance.cshtml"
    using Microsoft.Extensions.Options;

    #line default
    #line hidden
    #line 12 "/Views/Reports/VehicleClearance.cshtml"
    using Microsoft.AspNetCore.Localization;

    #line default
    #line hidden
    #line 14 "/Views/Reports/VehicleClearance.cshtml"
    using ReportTMS.Utilities;

    #line default
    #line hidden
    #line 15 "/Views/Reports/VehicleClearance.cshtml"
    using ReportTMS.Utilities.FilterDevextreme;

    #line default
    #line hidden
    #line 16 "/Views/Reports/VehicleClearance.cshtml"
    using Microsoft.AspNetCore.Mvc.TagHelpers;

    #line default
    #line hidden
    #line 17 "/Views/Reports/VehicleClearance.cshtml"
    using Microsoft.AspNetCore.Html;

    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ec59ef254c69fb0d1cfd81c6739886970ff79443", @"/Views/Reports/VehicleClearance.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_VehicleClearance : global::ReportTMS.Helpers.CustomBaseViewPage<ReportTMS.Models.Reports.TransportVehicleClearanceReportModel>
    {
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Stays null until the property below first reads it, so a render that writes no tag
        /// helper never builds a scope manager.
        /// </summary>
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // The manager is created lazily and then reused for the rest of this page
                // instance, so nested Begin and End calls share one stack of writing scopes.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.AnchorTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_AnchorTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in source order by mixing literal markup with dynamic writes; the
        /// order of writes is the order of output. A missing ViewBag.Columns member fails at run
        /// time, because ViewBag is dynamic.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            #line 23 "/Views/Reports/VehicleClearance.cshtml"
  
        // Sets the page title through ViewData, where the layout can read it.
        ViewData["Title"] = "งานขนส่ง - รายงาน - ทะเบียนรถ";
        // The current culture is cloned because it may be read-only. Editing the copy and
        // assigning it to the thread means that later number formatting in this request uses "."
        // and ",". For example, 1234.5 is written as "1,234.5".
        var customCulture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
        customCulture.NumberFormat.NumberDecimalSeparator = ".";
        customCulture.NumberFormat.NumberGroupSeparator = ",";
        System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;
        System.Threading.Thread.CurrentThread.CurrentUICulture = customCulture;
        // Expects the request-localization feature to be present, because its RequestCulture is
        // dereferenced below without a null check.
        var requestCulture = Context.Features.Get<IRequestCultureFeature>();
        // Builds one option per supported culture and marks as selected the option whose Name
        // equals the request culture's name.
        var selectListItems = Localize.SupportedCultures
            .Select(c => new SelectListItem
            {
              Value = c.Name,
              Text = c.DisplayName,
              Selected = c.Name == requestCulture.RequestCulture.Culture.Name
            })
            .ToList();
        // Keeps the lower-cased two-letter prefix of the culture name. For example, "th-TH"
        // becomes "th". Substring(0, 2) requires a name at least two characters long.
        var selectedCultureValue = requestCulture.RequestCulture.Culture.Name.ToLower()?.Substring(0, 2);

#line default
#line hidden
#nullable restore
            BeginContext(1600, 437, true);
            // padLeft builds Array(n - length + 1).join(fill) in front of the number. For example,
            // (5).padLeft(3) gives Array(3).join('0') = "00", which produces "005".
            WriteLiteral(@"
<script> Number.prototype.padLeft = function (n, str) { return Array(n - String(this).length + 1).join(str || '0') + this; }</script>
<style>
    div.dx-datagrid-header-panel .dx-toolbar .dx-toolbar-before {
        margin-top: 5px;
    }

    .customSearchStyle table {
        border: solid 1px darkgrey;
        border-radius: .25rem;
    }
</style>

");
            EndContext();
#line 47 "/Views/Reports/VehicleClearance.cshtml"
   
        // The Excel anchor is rendered only when the current user is in this role; other users get
        // no export link at all.
        if(User.IsInRole(Roles.TMS_TRANSPORT_VEHICLECLEARANCE_ฺEXCEL))
        {

#line default
#line hidden
#nullable disable
            // Opens a tag-helper scope for an anchor with start and end tags. The lambda supplies
            // the body, which is the icon followed by the localized "excel" text. The body runs
            // only when the output content is requested.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("a", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "vehicleclearance-excel", async() => {
                WriteLiteral("<i class=\"far fa-file-excel\"></i>&nbsp;");
#nullable restore
#line 49 "/Views/Reports/VehicleClearance.cshtml"
                Write(Localize.Invoke("web.report.common.excel"));

#line default
#line hidden
#nullable disable
            }
            );
            // A new AnchorTagHelper instance is created for this element and registered with the
            // context before the runner processes it.
            __Microsoft_AspNetCore_Mvc_TagHelpers_AnchorTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.AnchorTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_AnchorTagHelper);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // When no tag helper has replaced the content, the body lambda is run here so that the
            // icon and text are written inside the anchor.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Pops the scope opened by Begin. Leaving it out would leave later writes inside the
            // anchor's scope.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
#nullable restore
#line 62 "/Views/Reports/VehicleClearance.cshtml"
		}

#line default
#line hidden
#nullable disable
            WriteLiteral("    <h3 style=\"margin-bottom: 0px;\">");
#nullable restore
#line 63 "/Views/Reports/VehicleClearance.cshtml"
                              // Writes the localized report heading inside the h3 opened by the
                              // preceding literal.
                              Write(Localize["web.report.vehicleclearance.12"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h3>\n    <hr style=\"margin-top: 5px;\" />\n    <div id=\"browerfilter\">\n");
#nullable restore
#line 66 "/Views/Reports/VehicleClearance.cshtml"
         // Emits eight line breaks, one per iteration, as vertical spacing above the filter table.
         for (var i = 0; i < 8; i++)
        {
          

#line default
#line hidden
#nullable disable
            WriteLiteral("    <br />\n");
#nullable restore
#line 69 "/Views/Reports/VehicleClearance.cshtml"
        }

#line default
#line hidden
#nullable disable
            // Starts a four-cell header row after a narrow spacer cell. Each cell stacks two
            // localized strings separated by a line break, and the shared keys "03" and "14" are
            // each reused in two cells.
            WriteLiteral("  <div class=\"row\">\n    <div class=\"col-md-12\">\n        <table class=\"table\">\n            <tr>\n                <td style=\"width: 5px;\"></td>\n                <td style=\"width: 25%;\">");
#nullable restore
#line 75 "/Views/Reports/VehicleClearance.cshtml"
                                  Write(Localize["web.report.vehicleclearance.01"]);

#line default
#line hidden
#nullable disable
            WriteLiteral(" <br /> ");
#nullable restore
#line 75 "/Views/Reports/VehicleClearance.cshtml"
                                                                              Write(Localize["web.report.vehicleclearance.03"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\n                <td style=\"width: 25%;\">");
#nullable restore
#line 76 "/Views/Reports/VehicleClearance.cshtml"
                                  Write(Localize["web.report.vehicleclearance.02"]);

#line default
#line hidden
#nullable disable
            WriteLiteral(" <br /> ");
#nullable restore
#line 76 "/Views/Reports/VehicleClearance.cshtml"
                                                                              Write(Localize["web.report.vehicleclearance.03"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\n                <td style=\"width: 25%;\">");
#nullable restore
#line 77 "/Views/Reports/VehicleClearance.cshtml"
                                  Write(Localize["web.report.vehicleclearance.13"]);

#line default
#line hidden
#nullable disable
            WriteLiteral(" <br /> ");
#nullable restore
#line 77 "/Views/Reports/VehicleClearance.cshtml"
                                                                              Write(Localize["web.report.vehicleclearance.14"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\n                <td>");
#nullable restore
#line 78 "/Views/Reports/VehicleClearance.cshtml"
               Write(Localize["web.report.vehicleclearance.15"]);

#line default
#line hidden
#nullable disable
            WriteLiteral(" <br /> ");
#nullable restore
#line 78 "/Views/Reports/VehicleClearance.cshtml"
                                                           Write(Localize["web.report.vehicleclearance.14"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\n            </tr>\n        </table>\n    </div>\n  </div>\n  ");
#nullable restore
#line 82 "/Views/Reports/VehicleClearance.cshtml"
   // Renders the _LoadPanel partial and awaits it, so its markup lands before the datagrid div.
   Write(await Html.PartialAsync("_LoadPanel"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\n  <div id=\"datagrid\"></div>\n\n    <script type=\"text/javascript\">\n\n");
#nullable restore
#line 86 "/Views/Reports/VehicleClearance.cshtml"
     // First pass: only keys with the vehicle-clearance prefix get checkbox handlers. The prefix
     // is 34 characters long, so Substring(34) is the numeric suffix. For example,
     // "TRANSPORT_DOC_VEHICLECLEARANCE_TO_2" gives n = 2. A non-numeric suffix makes
     // Convert.ToInt32 throw, which stops the render.
     foreach (var entry in ViewBag.Columns.APPEND_COLUMN)
    {
        if(entry.Key.StartsWith("TRANSPORT_DOC_VEHICLECLEARANCE_TO_"))
        {
            var n = Convert.ToInt32(entry.Key.Substring(34));

#line default
#line hidden
#nullable disable
            // Declares the script flag as n + 1, while the AJAX query below sends n. For the n = 2
            // example above, the flag is _VEHICLECLEARANCE_MECH_TECH_CO_3 and the URL ends in
            // "?n=2".
            WriteLiteral("    var _VEHICLECLEARANCE_MECH_TECH_CO_");
#nullable restore
#line 90 "/Views/Reports/VehicleClearance.cshtml"
                                Write((n + 1));

#line default
#line hidden
#nullable disable
            WriteLiteral(" = false;\n    $(\'#");
#nullable restore
#line 91 "/Views/Reports/VehicleClearance.cshtml"
    // The element ids are the column key plus a suffix, so the page must contain elements with ids
    // KEY_CHECKBOX, KEY_DROPDOWNBOX, KEY_PANEL and KEY_LIST for every handled key.
    Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral("_CHECKBOX\').change(function (e) {\n\n        if ($(\'#");
#nullable restore
#line 93 "/Views/Reports/VehicleClearance.cshtml"
       Write(entry.Key);

#line default
#line hidden
#nullable disable
            // When the box is checked, the handler serializes #FORM_BROWSERFILTER and appends a
            // true existence flag and the vehicle id. The vehicle id is the current value of this
            // key's dxSelectBox.
            WriteLiteral(@"_CHECKBOX').prop(""checked"")) {

            var data = $(""#FORM_BROWSERFILTER"").serializeArray();

            data.push({ 'name': 'p_productExisting_MECH_TECH_CO', 'value': true });
            data.push({ 'name': 'p_vehicleId', 'value': $('#");
#nullable restore
#line 101 "/Views/Reports/VehicleClearance.cshtml"
                                                   Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral("_DROPDOWNBOX\').dxSelectBox(\"instance\").option(\"value\") });\n\n            \n");
            // Posts the form data to the existing-gates endpoint, and the column index travels in
            // the query string as n.
            WriteLiteral("            $.ajax({\n                url: \"/Reports/JsonChangeExisting_MECH_TECH_CO_EXISTING?n=");
#nullable restore
#line 105 "/Views/Reports/VehicleClearance.cshtml"
                                                                                Write(n);

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\n                type: \"POST\",\n                data: data,\n");
            // The response is re-parsed from its JSON string form, which gives a separate copy. A
            // non-empty result becomes a DataSource keyed and sorted ascending by GATE_ID, and
            // this key's panel parent is shown.
            WriteLiteral(@"                success: function (data) {

                    var d = JSON.parse(JSON.stringify(data));

                    console.log(data);
                    if (d.length!=0) {
                        var dataSource_vehicle_t_REF_NO = new DevExpress.data.DataSource({
                            store: d,
                            key: ""GATE_ID"",
                            sort: { selector: ""GATE_ID"", desc: false },
                            filter: ""PRODUCT_ID_LIST_TEXT""
                        });

                        $('#");
#nullable restore
#line 118 "/Views/Reports/VehicleClearance.cshtml"
                        Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral("_PANEL\').parent().show();\n\n                        $(\'#");
#nullable restore
#line 120 "/Views/Reports/VehicleClearance.cshtml"
                        Write(entry.Key);

#line default
#line hidden
#nullable disable
            // The list template inserts GATE_ID2, GATE_NAME and PRODUCT_ID_LIST_TEXT with .text(),
            // so those values appear as text and not as markup.
            WriteLiteral("_LIST\').dxList({\n\n                            dataSource: dataSource_vehicle_t_REF_NO,\n                            height: 360,\n                            itemTemplate: function (itemData, itemIndex, container) {\n                                container.append(\n                                    $(\"<div class=\'diagnostic-priority-header\'></div>\").text(itemData.GATE_ID2).append($(\"<div class=\'diagnostic-priority-value\'></div>\").text(itemData.GATE_NAME)),\n                                    $(\"<div class=\'diagnostic-priority-description\'></div>\").text(itemData.PRODUCT_ID_LIST_TEXT)\n                                )\n                            }\n                        }).dxList(\"instance\");\n\n                    }");
            // An empty response hides the panel parent and resets the list to an empty source,
            // which clears the rows from any earlier check.
            WriteLiteral(@"
                    else {

                        $('#");
#nullable restore
#line 134 "/Views/Reports/VehicleClearance.cshtml"
                        Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_PANEL').parent().hide();
                        $('#");
#nullable restore
#line 135 "/Views/Reports/VehicleClearance.cshtml"
                        Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_LIST').dxList({
                            dataSource: [],
                            height: 360
                        });
                    }
                }
            });

            _VEHICLECLEARANCE_MECH_TECH_CO_");
#nullable restore
#line 143 "/Views/Reports/VehicleClearance.cshtml"
                                        // $.ajax returns before the response arrives, so the flag
                                        // becomes true as soon as the request is sent, not when
                                        // the list is filled.
                                        Write((n + 1));

#line default
#line hidden
#nullable disable
            WriteLiteral(@" = true;


        }
        else {

            _VEHICLECLEARANCE_MECH_TECH_CO_");
#nullable restore
#line 148 "/Views/Reports/VehicleClearance.cshtml"
                                        Write((n + 1));

#line default
#line hidden
#nullable disable
            // Unchecking clears the flag, hides the panel parent and empties the list without
            // calling the server.
            WriteLiteral(@" = false;

            $('#");
#nullable restore
#line 150 "/Views/Reports/VehicleClearance.cshtml"
            Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_PANEL').parent().hide();
            $('#");
#nullable restore
#line 151 "/Views/Reports/VehicleClearance.cshtml"
            Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_LIST').dxList({
                dataSource: [],
                height: 360
            });
        }

    });
");
#nullable restore
#line 157 "/Views/Reports/VehicleClearance.cshtml"
        }
    }
    // Second pass: the shipment prefix is 28 characters long, so Substring(28) is the numeric
    // suffix. For example, "TRANSPORT_DOC_SHIPMENT_FROM_1" gives n = 1. Unlike the first pass, the
    // flag here uses n itself, which gives _VEHICLECLEARANCE_MECH_TECH_EX_1.
    foreach (var entry in ViewBag.Columns.APPEND_COLUMN)
    {
        if (entry.Key.StartsWith("TRANSPORT_DOC_SHIPMENT_FROM_"))
        {
            var n = Convert.ToInt32(entry.Key.Substring(28));

#line default
#line hidden
#nullable disable
            WriteLiteral("    var _VEHICLECLEARANCE_MECH_TECH_EX_");
#nullable restore
#line 161 "/Views/Reports/VehicleClearance.cshtml"
                                Write(n);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" = false;
    $('#");
#nullable restore
#line 162 "/Views/Reports/VehicleClearance.cshtml"
    Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral("_CHECKBOX\').change(function (e) {\n\n        if ($(\'#");
#nullable restore
#line 164 "/Views/Reports/VehicleClearance.cshtml"
       Write(entry.Key);

#line default
#line hidden
#nullable disable
            // Posts the same form with its own existence flag set to true, and sends the dropdown
            // value as p_locationId instead of a vehicle id.
            WriteLiteral(@"_CHECKBOX').prop(""checked"")) {

            var data = $(""#FORM_BROWSERFILTER"").serializeArray();

            data.push({ 'name': 'p_productExisting_MECH_TECH_EX', 'value': true });
            data.push({ 'name': 'p_locationId', 'value': $('#");
#nullable restore
#line 170 "/Views/Reports/VehicleClearance.cshtml"
                                                    Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral("_DROPDOWNBOX\').dxSelectBox(\"instance\").option(\"value\") });\n\n            $.ajax({\n                url: \"/Reports/JsonChangeExisting_MECH_TECH_EX_EXISTING?n=");
#nullable restore
#line 172 "/Views/Reports/VehicleClearance.cshtml"
                                                                      // The list-loading, show and hide steps below mirror
                                                                      // the first pass, but they target the EX endpoint.
                                                                      Write(n);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""",
                type: ""POST"",
                data: data,
                success: function (data) {

                    var d = JSON.parse(JSON.stringify(data));

                    console.log(data);
                    if (d.length != 0) {
                        var dataSource_vehicle_t_REF_NO = new DevExpress.data.DataSource({
                            store: d,
                            key: ""GATE_ID"",
                            sort: { selector: ""GATE_ID"", desc: false },
                            filter: ""PRODUCT_ID_LIST_TEXT""
                        });

                        $('#");
#nullable restore
#line 186 "/Views/Reports/VehicleClearance.cshtml"
                        Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral("_PANEL\').parent().show();\n\n                        $(\'#");
#nullable restore
#line 188 "/Views/Reports/VehicleClearance.cshtml"
                        Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral("_LIST\').dxList({\n\n                            dataSource: dataSource_vehicle_t_REF_NO,\n                            height: 360,\n                            itemTemplate: function (itemData, itemIndex, container) {\n                                container.append(\n                                    $(\"<div class=\'diagnostic-priority-header\'></div>\").text(itemData.GATE_ID2).append($(\"<div class=\'diagnostic-priority-value\'></div>\").text(itemData.GATE_NAME)),\n                                    $(\"<div class=\'diagnostic-priority-description\'></div>\").text(itemData.PRODUCT_ID_LIST_TEXT)\n                                )\n                            }\n                        }).dxList(\"instance\");\n\n                    }");
            WriteLiteral(@"
                    else {

                        $('#");
#nullable restore
#line 202 "/Views/Reports/VehicleClearance.cshtml"
                        Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_PANEL').parent().hide();
                        $('#");
#nullable restore
#line 203 "/Views/Reports/VehicleClearance.cshtml"
                        Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_LIST').dxList({
                            dataSource: [],
                            height: 360
                        });
                    }
                }
            });
            _VEHICLECLEARANCE_MECH_TECH_EX_");
#nullable restore
#line 210 "/Views/Reports/VehicleClearance.cshtml"
                                    Write(n);

#line default
#line hidden
#nullable disable
            // As in the first pass, this flag is set right after the request is sent and before
            // the success callback runs.
            WriteLiteral(@" = true;
        }
        else {
            _VEHICLECLEARANCE_MECH_TECH_EX_");
#nullable restore
#line 212 "/Views/Reports/VehicleClearance.cshtml"
                                    Write(n);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" = false;
            $('#");
#nullable restore
#line 213 "/Views/Reports/VehicleClearance.cshtml"
            Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_PANEL').parent().hide();
            $('#");
#nullable restore
#line 214 "/Views/Reports/VehicleClearance.cshtml"
            Write(entry.Key);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_LIST').dxList({
                dataSource: [],
                height: 360
            });
        }
    });
");
#nullable restore
#line 219 "/Views/Reports/VehicleClearance.cshtml"
        }
    }

#line default
#line hidden
#nullable disable
            // Closes the script block that holds all the checkbox handlers written by both passes.
            WriteLiteral("\n    </script>\n");
            BeginContext(3823, 247, true);
            WriteLiteral(" <style type=\"text/css\">\n    .browserfilter {\n        background-color: #ffffff;\n        border: none;\n        font-size: 11pt;\n        color: #008080;\n    }\n\n    diagnostic-priority-header {\n        font-size: 15px;\n    }\n\n    diagnostic-priority-value {\n        color: #1ab394;\n    }\n\n    diagnostic-priority-description {\n            color: #999;\n    }\n</style>\n");
            EndContext();
            BeginContext(4336, 6145, true);
            // On document ready, the load panel is shown and the grid is built after a 1000 ms
            // delay. The grid has sorting, filtering, hiding and grouping turned off, and 10 rows
            // per page with page info shown.
            WriteLiteral(@"    <script type=""text/javascript"">
        $(document).ready(function () {
            Common.LoadPanel.Visible(true);
            setTimeout(function () {
                var dataGrid = $('#datagrid').dxDataGrid({
                    allowColumnReordering: true,
                    showBorders: true,
                    columnAutoWidth: false,
                    allowSorting: false,
                    allowFiltering: false,
                    filterRow: { visible: false },
                    columnHidingEnabled: false,
                    paging: {
                        pageSize: 10
                    },
                    pager: {
                        showPageSizeSelector: false,
                        allowedPageSizes: [10, 20, 100],
                        showInfo: true
                    },
                    groupPanel: {
                        visible: false
                    },
                    rowAlternationEnabled: false,
   ");
            WriteLiteral(@"                 columns: [");
#nullable restore
#line 258 "/Views/Reports/VehicleClearance.cshtml"
                            // The column fragments are written raw into the JavaScript array:
                            // FIRST_COLUMN, then each remaining entry's Value, then a comma, then
                            // LAST_COLUMN. Nothing is added between FIRST_COLUMN and the entries,
                            // so each fragment must carry its own separating commas for the array
                            // to parse.
                            Write(Html.Raw(ViewBag.Columns.FIRST_COLUMN));

#line default
#line hidden
#nullable disable
#nullable restore
#line 258 "/Views/Reports/VehicleClearance.cshtml"
                                                                         
#line default
#line hidden
#nullable disable
#line hidden
#nullable restore
#line 261 "/Views/Reports/VehicleClearance.cshtml"
                          foreach (var entry in ViewBag.Columns.APPEND_COLUMN)
                         {
                             // Third pass: keys with either checkbox prefix are skipped because
                             // they drive checkbox panels. Every other entry's Value becomes a
                             // grid column.
                             if (!entry.Key.StartsWith("TRANSPORT_DOC_VEHICLECLEARANCE_TO_") && !entry.Key.StartsWith("TRANSPORT_DOC_SHIPMENT_FROM_")) { 

#line default
#line hidden
#nullable disable
#nullable restore
#line 262 "/Views/Reports/VehicleClearance.cshtml"
                              Write(Html.Raw(entry.Value));

#line default
#line hidden
#nullable disable
#nullable restore
#line 262 "/Views/Reports/VehicleClearance.cshtml"
                                                         
                             }
                         }

#line default
#line hidden
#nullable disable
            WriteLiteral(",\n                 ");
#nullable restore
#line 264 "/Views/Reports/VehicleClearance.cshtml"
            Write(Html.Raw(ViewBag.Columns.LAST_COLUMN));

#line default
#line hidden
#nullable disable
#nullable restore
#line 264 "/Views/Reports/VehicleClearance.cshtml"
                                                     
#line default
#line hidden
#nullable disable
            // The grid gets an array store with one element, keyed and sorted by REF_NO, and a
            // total count is requested. The grid is refreshed before the load panel is hidden.
            WriteLiteral(@" ],

                });

                var dataSource = new DevExpress.data.DataSource({
                    requireTotalCount: true,
                    store: {
                        type: ""array"",
                        key: ""REF_NO"",
                        data: [""_""],
                    },
                    sort: ""REF_NO"",
                    select: ""REF_NO""
                });

                dataGrid.dxDataGrid(""instance"").option(""dataSource"", dataSource);
                dataGrid.dxDataGrid(""instance"").refresh();
                Common.LoadPanel.Visible(false);
            }, 1000);
        });
    </script>
");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Injected by the view activator before ExecuteAsync runs. The page uses it as an indexer
        /// for labels, through Invoke for the Excel text, and for its SupportedCultures list.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::ReportTMS.Utilities.LocalizationString Localize { get; private set; }
    }
}
#pragma warning restore 1591
