#pragma warning disable 1591

#line 1 "/Views/_ViewImports.cshtml"
using ReportTMS;

#line default
#line hidden
#line 1 "/Views/_ViewImports.cshtml"
using ReportTMS.Models;

#line default
#line hidden
#line 1 "/Views/_ViewImports.cshtml"
using ReportTMS.Helpers;

#line default
#line hidden
#line 1 "/Views/_ViewImports.cshtml"
using ReportTMS.Utilities.Enums;

#line default
#line hidden
#line 1 "/Views/_ViewImports.cshtml"
using ReportTMS.Utilities.FilterDevextreme;

#line default
#line hidden
#line 1 "/Views/_ViewImports.cshtml"
using IViewPages.TagHelpers;

#line default
#line hidden
#line 1 "/Views/_ViewImports.cshtml"
using ActionButtonTagHelper.TagHelpers;

#line default
#line hidden
#line 2 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Localization;

#line default
#line hidden
#line 3 "/Views/_ViewImports.cshtml"
using Microsoft.Extensions.Options;

#line default
#line hidden
#line 4 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#pragma warning restore 1591
