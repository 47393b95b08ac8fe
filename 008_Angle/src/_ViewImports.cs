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
