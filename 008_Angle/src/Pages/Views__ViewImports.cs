/*
 * Declares the namespace imports and injected services shared by the Razor views, with
 * ViewBaseModel as the model type. Its ExecuteAsync body is empty, so rendering it writes nothing.
 */
#pragma warning disable 1591

namespace Angle.Pages
{
    #line hidden
    using TModel = ReportTMS.Models.ViewBaseModel;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewComponents;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using Microsoft.Extensions.Options;
    using ReportTMS;
    using ReportTMS.Models;
    using ReportTMS.Helpers;
    /// <summary>
    /// The checksum value here matches the one the report page records for the same imports path.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public class Views__ViewImports : ReportTMS.Helpers.CustomBaseViewPage<ReportTMS.Models.ViewBaseModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The body is empty, and the method is async with no await, hence the suppressed warning
        /// 1998.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
        /// <summary>
        /// Injected view localizer that the shared imports make available to views, filled by the
        /// activator.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewLocalizer Localizer { get; private set; }
        /// <summary>
        /// Injected request localization options, filled by the activator like Localizer.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IOptions<RequestLocalizationOptions> Options { get; private set; }
    }
}
#pragma warning restore 1591
