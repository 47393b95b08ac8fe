// Registers 008's complete generated views under the paths the layout names, as the Razor
// compiler does for the views it compiles itself.
[assembly: Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(Angle.Pages.Shared.Views_Shared__Sidebar), @"mvc.1.0.view", @"/Views/Shared/_Sidebar.cshtml")]
[assembly: Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(Angle.Pages.Shared.Views_Shared__Offsidebar), @"mvc.1.0.view", @"/Views/Shared/_Offsidebar.cshtml")]
