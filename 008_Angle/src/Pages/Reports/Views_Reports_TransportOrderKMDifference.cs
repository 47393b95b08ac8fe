/*
 * Renders the Transport Order KM Difference report's filter page as fixed markup. It writes a
 * jQuery ready script, then a form with List and Excel buttons, a location label, a time range and
 * a Go to selector. ExecuteAsync writes only literal text, so the model and the injected services
 * do not change what is output. CustomBaseViewPage fixes the model type as
 * TransportOrderKMDifferenceReportModel, and the framework fills the three RazorInject properties
 * before the page renders.
 */
#pragma warning disable 1591

namespace Angle.Pages.Reports
{
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ReportTMS;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Localization;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewComponents;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.Options;

#line 7 "/Views/Reports/TransportOrderKMDifference.cshtml"
using ReportTMS.Models;

#line default
#line hidden
#line 8 "/Views/Reports/TransportOrderKMDifference.cshtml"
using ReportTMS.Helpers;

#line default
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"695df3d0ff78cd8b4eadc5c40973fc0301d9b7d7", @"/Views/Reports/TransportOrderKMDifference.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Reports_TransportOrderKMDifference : ReportTMS.Helpers.CustomBaseViewPage<ReportTMS.Models.Reports.TransportOrderKMDifferenceReportModel>
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Declared async but awaits nothing, which is why warning 1998 is suppressed around it;
        /// each WriteLiteral appends to the output in call order, and each BeginContext is closed
        /// by the next EndContext.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(62, 139, true);
            // Once the DOM is ready, binds a single-date picker with time selection to elements
            // with the starttime class; it reads a script variable datepickerFormat, which must
            // already be defined on the page when the handler runs.
            WriteLiteral("<script>\r\n    $(document).ready(function () {\r\n        $(\".starttime\").daterangepicker({\r\n            timePicker: true,\r\n            singleDatePicker: true,\r\n            locale: { format: datepickerFormat }\r\n        });\r\n    });\r\n</script>\r\n");
            EndContext();
            BeginContext(203, 1218, true);
            // The form markup is split across four WriteLiteral calls, in places mid-word, so
            // these calls must stay adjacent and in this order or the tags come out broken. Both
            // header buttons call SearchReportClicked with the report name; List passes false and
            // Excel passes true.
            WriteLiteral(@"<form class=""form-horizontal"" enctype=""multipart/form-data"">
    <div class=""page-content-header"">
        <h1 class=""page-title"">
            Transport Order KM Difference
        </h1>
        <div class=""action-bar"">
            <button type=""button"" formmethod=""get"" class=""btn btn-default"" onclick=""SearchReportClicked('TransportOrderKMDifference', false);"" title=""List"">
                <span class="" glyphicon glyphicon-search""></span>
                <span class=""hidden-xs hidden-sm text"">List</span>
            </button>
            <button type=""button"" class=""btn btn-default"" onclick=""SearchReportClicked('TransportOrderKMDifference', true);"" data-toggle=""tooltip"" data-original-title=""Export to Excel"" title=""Export to Excel"">
                <img src=""/icons/excel.png"">
                <span class=""hidden-xs hidden-sm text"">Excel</span>
            </button>
        </div>
    </div>

    <div class=""page-content-container"" style=""position: initial;"">
        <div class=""page-con");
            // The error alert starts hidden and the location_lbl element starts empty, and nothing
            // in this page fills either of them; the Localisation button makes the same
            // SearchReportClicked call as List, with false.
            WriteLiteral(@"tent-row"" style=""height: auto;"">
            <div class=""page-content-col"">
                <div role=""alert"" class=""alert alert-danger"" id=""live_report_error_container"" style=""display: none;""></div>
                <div class=""row"">
                    <div class=""col-sm-4 col-md-3 control-label"" style=""width:130px;"">Location</div>
                    <div class=""col-sm-4 col-md-6 control-label"" style=""text-align:left"" id=""location_lbl""></div>
                </div>
                <div class=""row"">
                    <div class=""col-sm-4 col-md-3 control-label"" style=""width:130px;"">Localisation</div>
                    <div class=""col-md-6"">
                        <button type=""button"" class=""btn btn-default"" onclick=""SearchReportClicked('TransportOrderKMDifference', false);"">
                            <span class=""fa fa-map-marker""></span>
                        </button>
                    </div>
                </div>
                <di");
            // The two time inputs are named timerangestart and timerangeend, which are the keys
            // their values go under when the form is read.
            WriteLiteral(@"v class=""row"">
                    <div class=""col-sm-4 col-md-3 control-label"" style=""width:130px;"">Time Range</div>
                    <div class=""col-sm-4 col-md-4"">
                        <input placeholder=""Start time"" type=""text"" class=""form-control date range starttime"" name=""timerangestart""/>
                    </div>
                    <div class=""col-sm-4 col-md-3"" style=""width:60px;text-align:right"">
                        <span class=""control-label"">to</span>
                    </div>
                    <div class=""col-sm-4 col-md-4"">
                        <input placeholder=""End time"" type=""text"" class=""form-control date range endtime"" name=""timerangeend""/>
                    </div>
                </div>
                <div class=""row"">
                    <div class=""col-sm-4 col-md-3 control-label"" style=""width:130px;"">Go to</div>
                    <div class=""col-sm-4 col-md-6"">
                       ");
            // Option value 0 is the Select placeholder and value 1 is Vehicles Detailed; this
            // markup attaches no change handler to the select.
            WriteLiteral(" <select class=\"form-control\" id=\"report_url_select\">\r\n                            <option value=\"0\">Select ...</option>\r\n                            <option value=\"1\">Vehicles Detailed</option>\r\n                        </select>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</form>\r\n");
            // Closes the context opened before the form markup; the script block above has its own
            // Begin and End pair.
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Filled by the Razor activator through RazorInject, and the private setter keeps page
        /// code from replacing it; this page's markup uses fixed English text rather than the
        /// localizer.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewLocalizer Localizer { get; private set; }
        /// <summary>
        /// Injected request localization options, set the same way as Localizer.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IOptions<RequestLocalizationOptions> Options { get; private set; }
        /// <summary>
        /// Injected TmsMenu instance, set by the activator before rendering.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public TmsMenu TmsMenu { get; private set; }
    }
}
#pragma warning restore 1591
