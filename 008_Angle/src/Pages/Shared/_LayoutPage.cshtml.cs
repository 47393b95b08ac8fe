/*
 * Renders the shared page layout: the page body inside a wrapper div, a footer with the current
 * year and store name, then two environment blocks, the second holding vendor scripts, the page's
 * optional scripts section and an app script. Each tag block begins a scope on
 * __tagHelperScopeManager, attaches a newly created tag helper and its attribute to the shared
 * __tagHelperExecutionContext field, then WriteTagHelperOutputAsync runs it, writes the output and
 * ends the scope. Because Begin replaces that field and End hands back the enclosing context,
 * calls must stay paired and in order.
 */
#pragma warning disable 1591

namespace Angle.Pages.Shared
{
    using System;
    using System.Dynamic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using ReportTMS;
    using ReportTMS.Helpers;
    using ReportTMS.Pages;
    
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"b4f695f2f5dab17c7dc3fc24c0b95d536107bd52", @"/Views/Shared/_LayoutPage.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"eba2faf1c56875ebb0a5adf217bf33e70e6fd847", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Shared__LayoutPage : ReportTMS.Helpers.CustomBaseViewPage<dynamic>
    {
        #pragma warning disable 1998
        private async Task RenderBodyContentAsync()
        {
            WriteLiteral("\r\n    <div class=\"wrapper\">\r\n        ");
            // RenderBody writes the content of the page using this layout.
            Write(RenderBody());
            WriteLiteral("\r\n    </div>\r\n    <div class=\"p-lg text-center\">\r\n        <span>&copy;</span>\r\n        <span>");
            // The year comes from the server's local clock at render time.
            Write(DateTime.Now.Year);
            WriteLiteral("</span>\r\n        <span>-</span>\r\n        <span>");
            Write(GetStoreName());
            WriteLiteral("</span>\r\n    </div>\r\n\r\n    ");
            // The delegate supplies the block's inner content; the EnvironmentTagHelper decides
            // from the Names value whether that content is shown.
            await RunEnvironmentTagAsync("b4f695f2f5dab17c7dc3fc24c0b95d536107bd5246329", __tagHelperAttribute_4, RenderFirstEnvironmentAsync);
            WriteLiteral("\r\n\r\n    ");
            await RunEnvironmentTagAsync("b4f695f2f5dab17c7dc3fc24c0b95d536107bd5271879", __tagHelperAttribute_5, RenderSecondEnvironmentAsync);
            WriteLiteral("\r\n\r\n");
        }

        /// <summary>
        /// Builds the inner content of the second environment block, writing script tags in order.
        /// </summary>
        private async Task RenderSecondEnvironmentAsync()
        {
            WriteLiteral("\r\n        ");
            await RunScriptTagAsync("b4f695f2f5dab17c7dc3fc24c0b95d536107bd5272161", __tagHelperAttribute_6);
            WriteLiteral("\r\n\r\n        <!-- =============== VENDOR SCRIPTS ===============-->\r\n        ");
            await RunScriptTagAsync("b4f695f2f5dab17c7dc3fc24c0b95d536107bd5273391", __tagHelperAttribute_7);
            WriteLiteral("\r\n        ");
            await RunScriptTagAsync("b4f695f2f5dab17c7dc3fc24c0b95d536107bd5274551", __tagHelperAttribute_8);
            WriteLiteral(@"
        <!--
            <script src=""~/vendor/i18next/i18next.js""></script>
            <script src=""~/vendor/i18next-xhr-backend/i18nextXHRBackend.js""></script>
            <script src=""~/vendor/jquery/dist/jquery.js""></script>
            <script src=""~/vendor/popper.js/dist/umd/popper.js""></script>
            <script src=""~/vendor/bootstrap/dist/js/bootstrap.js""></script>
            <script src=""~/vendor/parsleyjs/dist/parsley.js""></script>
        -->
        <!-- =============== PAGE VENDOR SCRIPTS ===============-->
        ");
            // The page's own scripts go after the vendor scripts and before the app script, so
            // they can use the vendor libraries; required false lets pages without a scripts
            // section render without error.
            Write(RenderSection("scripts", required: false));
            WriteLiteral("\r\n\r\n        <!-- =============== APP SCRIPTS ===============-->\r\n\r\n        ");
            await RunScriptTagAsync("b4f695f2f5dab17c7dc3fc24c0b95d536107bd5276605", __tagHelperAttribute_26);
            WriteLiteral("\r\n\r\n    ");
        }

        private async Task RunScriptTagAsync(string uniqueId, TagHelperAttribute sourceAttribute)
        {
            // The empty body delegate means the script tag has no inner content and carries only
            // the attribute added below.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", TagMode.StartTagAndEndTag, uniqueId, async () => { });
            // UrlResolutionTagHelper resolves app-relative "~/" URLs in the tag's attributes.
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            // Added as a plain HTML attribute, so it is written into the rendered tag.
            __tagHelperExecutionContext.AddHtmlAttribute(sourceAttribute);
            await WriteTagHelperOutputAsync();
        }

        private async Task RunEnvironmentTagAsync(string uniqueId, TagHelperAttribute namesAttribute, Func<Task> content)
        {
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("environment", TagMode.StartTagAndEndTag, uniqueId, content);
            __Microsoft_AspNetCore_Mvc_TagHelpers_EnvironmentTagHelper = CreateTagHelper<Microsoft.AspNetCore.Mvc.TagHelpers.EnvironmentTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_EnvironmentTagHelper);
            // The cast requires the attribute value to be a string.
            __Microsoft_AspNetCore_Mvc_TagHelpers_EnvironmentTagHelper.Names = (string)namesAttribute.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(namesAttribute);
            await WriteTagHelperOutputAsync();
        }

        private async Task WriteTagHelperOutputAsync()
        {
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // When no tag helper has set the content, the scope's body delegate is run to fill it.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // End closes the scope and returns the enclosing context, so a nested block leaves its
            // parent's context in place.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
